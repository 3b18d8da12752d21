// Missing from the first commit, written from its callers (part 006 GroupeContenantsService, GroupeContenantsDAL):
// the containers that a container group holds at a date.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class CompositionGroupeContenantsEnDate
    {
        [DataMember]
        public Guid GroupeContenantsId { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        /// <summary>Ids of the group's containers at that date.</summary>
        [DataMember]
        public List<Guid> Composition { get; set; } = new List<Guid>();
    }
}
