// Missing from the first commit, written from its caller (part 006 InterventionDAL): the gap kinds (TypeEcartId) an
// intervention search keeps.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class InterventionLookupFilter
    {
        [DataMember]
        public List<Guid> TypesEcarts { get; set; } = new List<Guid>();
    }
}
