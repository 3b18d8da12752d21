// Members of the history-measures filter read by part 013's VisiteurMesureHistoriquesCalculees and part 006's AnalyseDAL.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    public partial class RegroupementMesureHistoriquesLookupFilter
    {
        [DataMember]
        public bool MesuresAnalyse { get; set; }

        [DataMember]
        public bool MesuresDegustion { get; set; }

        [DataMember]
        public bool MesuresFermentation { get; set; }

        [DataMember]
        public bool CalculerDeltaDepasse { get; set; }

        [DataMember]
        public List<Guid> CritereMesureIds { get; set; } = new List<Guid>();

        [DataMember]
        public DateTime? DtFin { get; set; }
    }
}
