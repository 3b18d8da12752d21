// Missing from the first commit, written from its callers (SortieRules, InterventionDAL Sortie loader: an outflow of wine to a customer or elsewhere).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Sortie
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid? ClientId { get; set; }

        [DataMember]
        public Guid? DestinationSortieId { get; set; }

        [DataMember]
        public string Contrat { get; set; }

        [DataMember]
        public string DAADSA { get; set; }

        [DataMember]
        public string Facture { get; set; }

        [DataMember]
        public List<MvtDetail> Origines { get; set; } = new List<MvtDetail>();
    }
}
