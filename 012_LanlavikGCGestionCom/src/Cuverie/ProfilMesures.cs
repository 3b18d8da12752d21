// Missing from the first commit, written from its callers: a profile of measures (analysis, tasting, fermentation).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ProfilMesures
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public TypeProfilMesuresEnum TypeProfilMesuresId { get; set; }
    }
}
