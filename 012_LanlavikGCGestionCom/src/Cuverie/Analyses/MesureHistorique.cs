// Missing from the first commit, written from its callers (part 013's Analyses rules, part 006's AnalyseDAL): a measure as read back in a content's history.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class MesureHistorique
    {
        [DataMember]
        public Guid? MesureId { get; set; }

        [DataMember]
        public Guid CritereMesureId { get; set; }

        [DataMember]
        public double? ValeurNumerique { get; set; }

        [DataMember]
        public string Commentaire { get; set; }

        [DataMember]
        public DateTime? Dt { get; set; }

        [DataMember]
        public DateTime? Heure { get; set; }

        [DataMember]
        public Guid? AnalyseId { get; set; }

        [DataMember]
        public Guid? DegustationId { get; set; }

        [DataMember]
        public Guid? FermentationId { get; set; }

        [DataMember]
        public double Pourcentage { get; set; }

        [DataMember]
        public TypeMesureHistoriqueEnum TypeMesureHistorique { get; set; }
    }
}
