// Members of the purchase of sugar that part 013's rules and transformation read
// (AchatSucreRules, AchatSucreTransformation); columns as part 014's AchatSucreDAL shows them.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class AchatSucre : IEnteteMvt
    {
        [DataMember] public Guid MvtStockId { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public string Commentaire { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime DtSysteme { get; set; }
        [DataMember] public string MvtStockNatureId { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? EmplacementId { get; set; }
        [DataMember] public Guid ProduitId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public Guid? FournisseurId { get; set; }
        [DataMember] public double Quantite { get; set; }
        [DataMember] public Guid? ContenantId { get; set; }
        [DataMember] public string NrDaaDsa { get; set; }
        [DataMember] public string TypeTitreMvtId { get; set; }
    }
}
