// Missing from the first commit, written from its callers (MvtDetailRules, EcartRules): a container as listed.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [DataContract]
    public partial class ContenantListe
    {
        [DataMember]
        [global::Lanlavik.Data.Key]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }
    }
}
