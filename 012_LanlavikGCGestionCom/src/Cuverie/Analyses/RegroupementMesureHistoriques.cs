// Missing from the first commit, written from its callers (part 013's Analyses rules, part 006's AnalyseDAL): the history measures of one content (or group) at one date.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class RegroupementMesureHistoriques
    {
        [DataMember]
        public Guid? ContenuId { get; set; }

        [DataMember]
        public Guid? ContenuIdMesure { get; set; }

        [DataMember]
        public Guid? GroupeContenantsId { get; set; }

        [DataMember]
        public Guid? ProfilMesureId { get; set; }

        [DataMember]
        public DateTime? Dt { get; set; }

        [DataMember]
        public DateTime? Heure { get; set; }

        [DataMember]
        public DateTime? DtEchantillonAnalyse { get; set; }

        [DataMember]
        public DateTime? DtFermentation { get; set; }

        [DataMember]
        public DateTime? DtResultatAnalyse { get; set; }

        [DataMember]
        public Guid? PrestataireId { get; set; }

        [DataMember]
        public Guid? CollaborateurId { get; set; }

        [DataMember]
        public string Observations { get; set; }

        [DataMember]
        public List<Guid> ContenusDuGroupe { get { return _contenusDuGroupe ?? (_contenusDuGroupe = new List<Guid>()); } set { _contenusDuGroupe = value; } }
        private List<Guid> _contenusDuGroupe;

        [DataMember]
        public List<MesureHistorique> MesureHistoriques { get { return _mesureHistoriques ?? (_mesureHistoriques = new List<MesureHistorique>()); } set { _mesureHistoriques = value; } }
        private List<MesureHistorique> _mesureHistoriques;
    }
}
