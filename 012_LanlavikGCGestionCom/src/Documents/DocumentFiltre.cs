/*
 * A search filter for documents, exchanged as a data contract in the empty XML namespace. Its
 * fourteen members have a fixed element order set by Order values 0 through 13.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract(Namespace="")]
    public class DocumentFiltre
    {
        [DataMember(Order = 0)]
        public string TypeDocument { get; set; }

        [DataMember(Order = 1)]
        public string NrDocument { get; set; }

        [DataMember(Order = 2)]
        public Guid? ClientId { get; set; }

        [DataMember(Order = 3)]
        public string ClientCode { get; set; }

        [DataMember(Order = 4)]
        public DateTime? DtDebut { get; set; }

        [DataMember(Order = 5)]
        public DateTime? DtFin { get; set; }

        [DataMember(Order = 6)]
        public decimal? MontantTTCMini { get; set; }

        [DataMember(Order = 7)]
        public decimal? MontantTTCMaxi { get; set; }

        [DataMember(Order = 8)]
        public Guid? VendeurId { get; set; }

        [DataMember(Order = 9)]
        public string VendeurCode { get; set; }

        [DataMember(Order = 10)]
        public string ModeSaisie { get; set; }
        
        [DataMember(Order = 11)]
        public string SiteCode { get; set; }
        
        [DataMember(Order = 12)]
        public bool UniquementNonAnnules { get; set; }
        
        /// <summary>
        /// UniquementNonAnnules is a plain bool and always has a value, but ExclureDocumentNotifie
        /// is nullable, so null is a third state separate from false.
        /// </summary>
        [DataMember(Order = 13)]
        public bool? ExclureDocumentNotifie { get; set; }        
	}
}
