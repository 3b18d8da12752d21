// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a dry-goods lot.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteLotMatiereSeche
    {
        [DataMember] public Guid? MatiereSecheId { get; set; }
    }
}
