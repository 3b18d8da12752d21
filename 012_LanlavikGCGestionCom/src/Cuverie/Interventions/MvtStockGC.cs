// Missing from the first commit, written from its callers (part 006 MvtStockGCDAL, MvtStockGCService): a GestionCom stock
// movement line of a container's contents (volume, nature, and the document that made it, if any).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class MvtStockGC
    {
        [DataMember] public Guid? MvtStockDetailId { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public decimal Volume { get; set; }
        [DataMember] public string MvtStockNatureId { get; set; }
        [DataMember] public string NrDocument { get; set; }
        [DataMember] public int? NrPiece { get; set; }
        [DataMember] public Guid? TiersId { get; set; }
        [DataMember] public string TypeDocument { get; set; }
    }
}
