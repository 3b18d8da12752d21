// Missing from the first commit, written from its callers (part 013's CahierCaveRules, part 006's AnalyseDAL and DegustationDAL).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class AnalyseLookupFilter
    {
        [DataMember]
        public DateTime? DtEchantillonDebut { get; set; }

        [DataMember]
        public DateTime? DtEchantillonFin { get; set; }

        [DataMember]
        public DateTime? DtHeureSaisieDebut { get; set; }

        [DataMember]
        public DateTime? DtHeureSaisieFin { get; set; }

        [DataMember]
        public List<Guid> Contenants { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Prestataires { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Collaborateurs { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> CritereMesures { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> ProfilMesures { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Produits { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Millesimes { get; set; } = new List<Guid>();
    }
}
