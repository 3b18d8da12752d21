// Missing from the first commit, written from its callers (part 006 InterventionDAL, 013 MisesBtTransformation): the places,
// staff and contractors linked to an intervention (ids), and the text describing its origins and destinations.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class Intervention
    {
        [DataMember]
        public List<Guid> Lieux { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Collaborateurs { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Prestataires { get; set; } = new List<Guid>();

        [DataMember]
        public string DescriptionOrigines { get; set; }

        [DataMember]
        public string DescriptionDestinations { get; set; }
    }
}
