// Missing from the first commit, written from its callers (EcartRules, EcartDAL loader): a quantity gap on a content.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Ecart
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ContenuId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DateTime? Heure { get; set; }

        [DataMember]
        public decimal Quantite { get; set; }

        /// <summary>Ullage (cm).</summary>
        [DataMember]
        public int? Creux { get; set; }

        [DataMember]
        public Guid? TypeEcartId { get; set; }
    }
}
