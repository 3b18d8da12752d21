// Missing from the first commit, written from its callers (RemplissageRules, InterventionDAL Remplissage loader: containers filled from harvest lots).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Remplissage
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public List<MvtDetail> Destinations { get; set; } = new List<MvtDetail>();

        [DataMember]
        public List<LotVendange> LotsVendanges { get; set; } = new List<LotVendange>();
    }
}
