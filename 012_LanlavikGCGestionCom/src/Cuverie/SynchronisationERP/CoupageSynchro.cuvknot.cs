// Missing from the first commit, written from its caller (part 006 InterventionService.SynchroniserCoupage): the members of a
// blend to bring into the cellar that the intervention service reads (its date, its destination contents).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    public partial class CoupageSynchro
    {
        [DataMember] public DateTime Dt { get; set; }
        /// <summary>The destination contents.</summary>
        [DataMember] public List<Guid> ListeContenusId { get; set; } = new List<Guid>();
    }
}
