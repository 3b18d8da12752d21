// Missing from the first commit, written from its callers (AssemblageRules, InterventionDAL Assemblage loader: a blend of origin contents into destinations).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Assemblage
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid? ProfilMesuresId { get; set; }

        [DataMember]
        public Guid? ProduitId { get; set; }

        [DataMember]
        public bool EstRealise { get; set; }

        [DataMember]
        public Guid? MillesimeId { get; set; }

        [DataMember]
        public List<MvtDetail> Origines { get; set; } = new List<MvtDetail>();

        [DataMember]
        public List<MvtDetail> Destinations { get; set; } = new List<MvtDetail>();
    }
}
