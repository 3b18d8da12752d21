// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a document.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteDocument
    {
        [DataMember] public Guid? DocumentId { get; set; }
    }
}
