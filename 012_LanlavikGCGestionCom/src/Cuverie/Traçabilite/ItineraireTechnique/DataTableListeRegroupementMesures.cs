// Missing from the first commit, written from its use in part 006's ImpressionItineraireTechniqueService: the analyses and
// fermentations part of the technical-route print, the table filled for the report and the measure groups it was filled from.
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Analyses;

namespace Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique
{
    [DataContract]
    public class DataTableListeRegroupementMesures
    {
        [DataMember]
        public DataTable DataTableRegroupementMesures { get; set; }

        [DataMember]
        public List<RegroupementMesureHistoriques> ListeRegroupementMesures { get; set; } = new List<RegroupementMesureHistoriques>();
    }
}
