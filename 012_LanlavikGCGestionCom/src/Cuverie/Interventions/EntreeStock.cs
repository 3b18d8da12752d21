// Missing from the first commit, written from its callers (InterventionRules, TraçabiliteRules,
// InterventionDAL's EntreeStock loader): an entry of wine from the commercial stock.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class EntreeStock
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember] public Guid Id { get; set; }
        [DataMember] public List<MvtDetail> Destinations { get; set; } = new List<MvtDetail>();
    }
}
