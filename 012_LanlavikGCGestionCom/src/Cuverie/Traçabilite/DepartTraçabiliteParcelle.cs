// Missing from the first commit, written from its caller (DepartTraçabiliteRules): a traceability
// start from a parcel (by its grape mix).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabiliteParcelle
    {
        [DataMember] public Guid? EncepagementId { get; set; }
    }
}
