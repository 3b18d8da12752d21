// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a additive lot.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteLotPdtAdditionnel
    {
        [DataMember] public Guid? PdtAdditionnelId { get; set; }
    }
}
