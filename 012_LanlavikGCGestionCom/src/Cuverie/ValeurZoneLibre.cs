// Missing from the first commit, written from its callers: a value of a free zone and its category.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ValeurZoneLibre
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public CategorieZoneLibreEnum CategorieZoneLibre { get; set; }
    }
}
