// Missing from the first commit, written from its callers: a criterion measured in analyses or tastings, its thresholds and bounds.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class CritereMesure
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string DonneeSystemeId { get; set; }

        [DataMember]
        public Guid? UniteMesureId { get; set; }

        [DataMember]
        public TypeCritereMesureEnum TypeCritereMesureId { get; set; }

        [DataMember]
        public bool? EstCalculable { get; set; }

        [DataMember]
        public double? Delta { get; set; }

        [DataMember]
        public double? SeuilMin { get; set; }

        [DataMember]
        public double? SeuilMax { get; set; }

        [DataMember]
        public double? ValeurMin { get; set; }

        [DataMember]
        public double? ValeurMax { get; set; }
    }
}
