// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a container (by its content).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteContenantAUneDate
    {
        [DataMember] public Guid? ContenuId { get; set; }
    }
}
