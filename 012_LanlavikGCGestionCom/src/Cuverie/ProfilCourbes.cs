// Missing from the first commit, written from its callers: a profile of curves.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ProfilCourbes
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public TypeProfilMesuresEnum TypeProfilMesuresId { get; set; }

        [DataMember]
        public List<CourbeAnalytique> CourbesAnalytiques { get; set; } = new List<CourbeAnalytique>();
    }
}
