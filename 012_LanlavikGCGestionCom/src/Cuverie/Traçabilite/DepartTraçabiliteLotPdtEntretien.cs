// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a cleaning-product lot.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteLotPdtEntretien
    {
        [DataMember] public Guid? PdtEntretienId { get; set; }
    }
}
