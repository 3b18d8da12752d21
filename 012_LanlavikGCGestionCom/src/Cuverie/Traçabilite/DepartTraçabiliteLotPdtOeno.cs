// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a oenological-product lot.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteLotPdtOeno
    {
        [DataMember] public Guid? PdtOenoId { get; set; }
    }
}
