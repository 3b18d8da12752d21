// Missing from the first commit, written from its callers (MvtDetailRules, EcartRules): a content as listed, with its container.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenuListe
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public ContenantListe ContenantListe { get; set; }
    }
}
