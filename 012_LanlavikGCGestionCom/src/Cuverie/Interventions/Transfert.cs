// Missing from the first commit, written from its callers (TransfertRules, InterventionDAL Transfert loader: wine moved from origin contents to destination contents).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Transfert
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public List<MvtDetail> Origines { get; set; } = new List<MvtDetail>();

        [DataMember]
        public List<MvtDetail> Destinations { get; set; } = new List<MvtDetail>();
    }
}
