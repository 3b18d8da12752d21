using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// One payment due date of a document; Ordre sequences the due dates.
    /// </summary>
    [DataContract]
    public class DocumentEcheance
    {
        /// <summary>
        /// Single-column key; Id alone identifies a due date.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid TiersId { get; set; }

        /// <summary>
        /// Date de l'échéance
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }

        /// <summary>
        /// Montant de l'échéance
        /// </summary>
        [DataMember]
        public decimal Montant { get; set; }

        [DataMember]
        public int Ordre { get; set; }

        /// <summary>
        /// Reporting SAGE -- Ajout TypeReglt
        /// </summary>
        [DataMember]
        public int CodeTypeReglementCFGIP { get; set; }
    }
}
