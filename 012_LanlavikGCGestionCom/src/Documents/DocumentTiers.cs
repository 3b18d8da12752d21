/*
 * Links a document to the parties on it. A required TiersId sits beside six optional party ids.
 * DocumentTiersInterop repeats the same Guid fields with XmlElement in place of DataMember.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentTiers
    {
        /// <summary>
        /// This class carries no KeyAttribute, so neither DocumentId nor any other member is marked
        /// as its key.
        /// </summary>
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public Guid TiersId { get; set; }

        /// <summary>
        /// Unset optional parties serialize as null. An unset TiersId instead stays Guid.Empty,
        /// since it is not nullable.
        /// </summary>
        [DataMember]
        public Guid? VendeurId { get; set; }

        [DataMember]
        public Guid? CollaborateurId { get; set; }

        [DataMember]
        public Guid? RepresFiscalId { get; set; }

        [DataMember]
        public Guid? TiersLivreId { get; set; }

        [DataMember]
        public Guid? TransporteurId { get; set; }

        [DataMember]
        public Guid? TiersFactureId { get; set; }
    }

    /// <summary>
    /// The field names and types match DocumentTiers, so values copy across one for one with no
    /// conversion.
    /// </summary>
    public class DocumentTiersInterop
    {
        [System.Xml.Serialization.XmlElement]
        public System.Guid DocumentId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public System.Guid TiersId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public System.Guid? VendeurId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public System.Guid? CollaborateurId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public System.Guid? RepresFiscalId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public System.Guid? TiersLivreId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public System.Guid? TransporteurId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public System.Guid? TiersFactureId { get; set; }
    }
}
