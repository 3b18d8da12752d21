// Missing from the first commit, written from its callers (LotVendangeRules.FiltrerListeLotsVendanges, LotVendangeService):
// the search criteria of harvest lots.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class LotVendangeLookupFilter
    {
        [DataMember] public DateTime? DtDebut { get; set; }
        [DataMember] public DateTime? DtFin { get; set; }
        [DataMember] public Guid? UniteId { get; set; }
        [DataMember] public Guid? CepageId { get; set; }
        [DataMember] public Guid? FamPdtId { get; set; }
        [DataMember] public Guid? ParcelleId { get; set; }
        [DataMember] public Guid? MvtId { get; set; }
        [DataMember] public bool IgnorerLotsVendangesDejaAssignes { get; set; }
    }
}
