// Missing from the first commit, written from its callers (part 013's Analyses rules, part 006's AnalyseDAL): a fermentation follow-up and its measurement groups.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class Fermentation
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid EntrepriseId { get; set; }

        [DataMember]
        public Guid? PrestataireId { get; set; }

        [DataMember]
        public Guid? ProfilMesuresId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DateTime DtHeureSaisie { get; set; }

        [DataMember]
        public string Observations { get; set; }

        [DataMember]
        public List<GroupeMesures> GroupesMesures { get { return _groupesMesures ?? (_groupesMesures = new List<GroupeMesures>()); } set { _groupesMesures = value; } }
        private List<GroupeMesures> _groupesMesures;
    }
}
