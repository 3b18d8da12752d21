// Members read by part 006's AnalyseService and AnalyseDAL: the contents a group of measures covers, the history filter's
// criteria (start date, profiles, significant percentage, ripeness follow-up) and a history measure's delta flag.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    public partial class GroupeMesures
    {
        [DataMember]
        public List<Guid> ContenusDuGroupe { get { return _contenusDuGroupe ?? (_contenusDuGroupe = new List<Guid>()); } set { _contenusDuGroupe = value; } }
        private List<Guid> _contenusDuGroupe;
    }

    public partial class RegroupementMesureHistoriquesLookupFilter
    {
        [DataMember]
        public DateTime? DtDebut { get; set; }

        [DataMember]
        public List<Guid> ProfilMesuresIds { get; set; } = new List<Guid>();

        [DataMember]
        public decimal? PourcentageSignificatif { get; set; }

        [DataMember]
        public bool MesuresSuiviMaturite { get; set; }
    }

    public partial class MesureHistorique
    {
        [DataMember]
        public bool DeltaDepasse { get; set; }
    }
}
