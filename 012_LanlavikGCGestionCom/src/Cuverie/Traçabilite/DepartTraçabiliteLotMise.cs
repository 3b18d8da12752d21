// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a bottling lot.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteLotMise
    {
        [DataMember] public Guid? LotMiseId { get; set; }
    }
}
