// Missing from the first commit, written from its callers (part 013's CahierCaveRules, part 006's AnalyseDAL and DegustationDAL).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class DegustationLookupFilter
    {
        [DataMember]
        public DateTime? DtDebut { get; set; }

        [DataMember]
        public DateTime? DtFin { get; set; }

        [DataMember]
        public List<Guid> ProfilsMesures { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Degustateurs { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Produits { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Millesimes { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Contenants { get; set; } = new List<Guid>();
    }
}
