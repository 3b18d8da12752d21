/*
 * Snapshot of a document header kept in history. It holds the document id and number, client code,
 * billing site and company codes, a discount rate and the document type.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class HistoriqueEtatDocument
    {
        [DataMember]
        public string CodeClient { get; set; }

        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public string DocumentNr { get; set; }

        [Lanlavik.Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string CodeSiteFact { get; set; }

        [DataMember]
        public string CodeEntrepriseFacturante { get; set; }

        /// <summary>
        /// This is double, whereas line snapshots keep TauxRemise as decimal.
        /// </summary>
        [DataMember]
        public double TauxRemise { get; set; }

        [DataMember]
        public DocumentCst.TypeDocumentEnum TypeDocument { get; set; }
    }
}
