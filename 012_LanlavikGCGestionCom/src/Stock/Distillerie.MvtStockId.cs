// Members of the delivery to a distillery that part 013's DistillerieTransformation reads; columns as part 014's
// DistillerieDAL shows them.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class Distillerie : IEnteteMvt
    {
        [DataMember] public Guid MvtStockId { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public string Commentaire { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime DtSysteme { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? EmplacementId { get; set; }
        [DataMember] public string TypeTitreMvtId { get; set; }
        [DataMember] public string NrTitreMvt { get; set; }
        [DataMember] public decimal VolumeLies { get; set; }
        [DataMember] public decimal VolumeDRARouge { get; set; }
        [DataMember] public decimal VolumeDRABlanc { get; set; }
        [DataMember] public decimal VolumeRebeche { get; set; }
        [DataMember] public decimal VolumeBVD { get; set; }
        [DataMember] public decimal VolumeBourbe { get; set; }
    }
}
