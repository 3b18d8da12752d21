// Missing from the first commit, written from its callers: one curve of a curve profile: the criterion, its place and its bounds.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class CourbeAnalytique
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid? CritereMesureId { get; set; }

        [DataMember]
        public int Ordre { get; set; }

        [DataMember]
        public double? ValeurMin { get; set; }

        [DataMember]
        public double? ValeurMax { get; set; }

        [DataMember]
        public string Couleur { get; set; }
    }
}
