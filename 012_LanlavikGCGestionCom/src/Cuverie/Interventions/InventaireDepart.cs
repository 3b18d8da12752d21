// Missing from the first commit, written from its callers (InventaireDepartRules, InterventionDAL InventaireDepart loader: the starting stock put into contents).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class InventaireDepart
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public List<MvtDetail> Destinations { get; set; } = new List<MvtDetail>();
    }
}
