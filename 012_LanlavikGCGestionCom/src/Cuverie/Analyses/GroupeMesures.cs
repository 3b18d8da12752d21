// Missing from the first commit, written from its callers (part 013's Analyses rules, part 006's AnalyseDAL): the measures taken at one date on a content, a container group or a harvest lot.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class GroupeMesures
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid? ContenuId { get; set; }

        [DataMember]
        public Guid? GroupeContenantsId { get; set; }

        [DataMember]
        public Guid? LotVendangeId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DateTime? Heure { get; set; }

        [DataMember]
        public Guid? AnalyseId { get; set; }

        [DataMember]
        public Guid? DegustationId { get; set; }

        [DataMember]
        public Guid? FermentationId { get; set; }

        [DataMember]
        public string Observations { get; set; }

        [DataMember]
        public Guid? CollaborateurId { get; set; }

        [DataMember]
        public List<Mesure> Mesures { get { return _mesures ?? (_mesures = new List<Mesure>()); } set { _mesures = value; } }
        private List<Mesure> _mesures;
    }
}
