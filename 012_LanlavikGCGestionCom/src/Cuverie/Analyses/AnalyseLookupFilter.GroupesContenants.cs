// Members of the analyses filter read by part 006's AnalyseDAL and AnalyseService: groups of containers, company and result dates.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    public partial class AnalyseLookupFilter
    {
        [DataMember]
        public List<Guid> GroupesContenants { get; set; } = new List<Guid>();

        [DataMember]
        public Guid? EntrepriseId { get; set; }

        [DataMember]
        public DateTime? DtResultatDebut { get; set; }

        [DataMember]
        public DateTime? DtResultatFin { get; set; }
    }

    public partial class FermentationLookupFilter
    {
        [DataMember]
        public Guid? EntrepriseId { get; set; }
    }

    public partial class DegustationLookupFilter
    {
        [DataMember]
        public Guid? EntrepriseId { get; set; }
    }
}
