// Missing from the first commit, written from its callers (part 013's CahierCaveRules, part 006's DegustationDAL).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class Degustation : DegustationBase
    {
        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DateTime DtHeureSaisie { get; set; }

        [DataMember]
        public Guid? ProfilMesuresId { get; set; }

        [DataMember]
        public double? NoteGlobale { get; set; }

        [DataMember]
        public string AppreciationGlobale { get; set; }

        [DataMember]
        public GroupeMesures GroupeMesures { get; set; }

        [DataMember]
        public List<Guid> DegustateursIds { get; set; } = new List<Guid>();
    }
}
