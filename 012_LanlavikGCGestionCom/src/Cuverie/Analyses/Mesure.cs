// Missing from the first commit, written from its callers (part 013's Analyses rules, part 006's AnalyseDAL): one measured value of a criterion.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class Mesure
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid CritereMesureId { get; set; }

        [DataMember]
        public Guid? ValeurUniteMesureId { get; set; }

        [DataMember]
        public double? ValeurNumerique { get; set; }

        [DataMember]
        public string ValeurTexte { get; set; }

        [DataMember]
        public string Commentaire { get; set; }
    }
}
