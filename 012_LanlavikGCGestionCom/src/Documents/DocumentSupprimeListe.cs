/*
 * A data contract listing a deleted document with its amounts, dates, company, site, currency and
 * synchronisation state. The Key is the row's own Id; DocumentId is a separate property.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentSupprimeListe
    {
        [DataMember]
        public string AdresseTiers { get; set; }
        [DataMember]
        public DateTime DateDocument { get; set; }
        [DataMember]
        public DateTime DateSuppression { get; set; }
        /// <summary>
        /// This is the key of the deleted-document row itself. DocumentId below is stored
        /// separately from it.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string ModeDeSaisie { get; set; }
        [DataMember]
        public decimal MontantHT { get; set; }
        [DataMember]
        public decimal MontantTTC { get; set; }
        [DataMember]
        public decimal MontantTVA { get; set; }
        [DataMember]
        public string NrDocument { get; set; }
        [DataMember]
        public string SiteCode { get; set; }
        [DataMember]
        public string SocieteCode { get; set; }
        [DataMember]
        public string TypeDocument { get; set; }
        [DataMember]
        public string EtatSynchroId { get; set; }
        [DataMember]
        public Guid DocumentId { get; set; }
        [DataMember]
        public string Devise { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
    }
}
