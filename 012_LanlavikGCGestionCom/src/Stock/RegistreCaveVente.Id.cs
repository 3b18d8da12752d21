// Members of the sale recorded in the cellar register that part 013's RegistreCaveVenteRules and
// RegistreCaveAchatVenteTransformation read; columns as part 014's RegistreCaveVenteDAL shows them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class RegistreCaveVente : IEnteteMvt
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid MvtStockId { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public string Commentaire { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime DtSysteme { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? EmplacementId { get; set; }
        [DataMember] public Guid MvtComptaMatId { get; set; }
        [DataMember] public ParametreCst.MvtComptaMatNature? MvtComptaMatNatureId { get; set; }
        [DataMember] public ParametreCst.TypeTitreMvtEnum? TypeTitreMvtId { get; set; }
        [DataMember] public string NrTitreMvt { get; set; }
        [DataMember] public List<RegistreCaveVenteDetail> ListeVenteRegistreCaveDetail { get; set; } = new List<RegistreCaveVenteDetail>();
    }
}
