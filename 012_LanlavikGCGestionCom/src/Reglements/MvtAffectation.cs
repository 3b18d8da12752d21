using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// An assignment record keyed by the integer NrAffectation. It links a DocumentId and a TiersId
    /// to a decimal amount, a timestamp and a NatureMvt string.
    /// </summary>
    [DataContract]
    public class MvtAffectation
    {
        [Key]
        [DataMember]
        public int NrAffectation { get; set; }

        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public Guid TiersId { get; set; }

        [DataMember]
        public decimal Montant { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public string NatureMvt { get; set; }
    }
}
