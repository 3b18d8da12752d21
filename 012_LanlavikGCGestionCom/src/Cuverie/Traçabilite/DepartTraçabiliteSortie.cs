// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a exit.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteSortie
    {
        [DataMember] public Guid? SortieId { get; set; }
    }
}
