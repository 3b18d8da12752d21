// Missing from the first commit, written from its callers (part 006 ZoneLibreDAL): a kind of free zone, its category and label.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class TypeZoneLibre
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public CategorieZoneLibreEnum CategorieZoneLibre { get; set; }
    }
}
