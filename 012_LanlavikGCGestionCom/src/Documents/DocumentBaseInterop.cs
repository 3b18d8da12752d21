/*
 * XML-serializable counterpart of DocumentBase. Members that are enums or nullable bools on the
 * data-contract type are plain strings here (TypeDocument, EstAdresseLivraisonParDefaut,
 * EstAdresseFacturationParDefaut), and each list of lines is wrapped in a
 * DocumentDetailBaseInteropCollectionContainer rather than a List. Those members therefore cannot
 * be copied directly between the two forms. Unlike DocumentBase, Consignes, Ristournes and Ports
 * are serialized here, and DocumentStockComptaMat has no counterpart.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentBaseInterop
    {
        /// <summary>
        /// The backing fields are private, so XmlSerializer reaches them only through the matching
        /// public properties.
        /// </summary>
        private DocumentTiersInterop documentTiers;
        private DocumentLivraisonInterop documentLivraison;
        private DocumentInformationEDIInterop documentInformationEDI;

        [XmlElement]
        public Guid Id { get; set; }

        [XmlElement]
        public String NrDocument { get; set; }

        /// <summary>
        /// TypeDocumentEnum value held as text; a null value leaves the element out of the XML.
        /// </summary>
        [XmlElement]
        public String TypeDocument { get; set; }

        [XmlElement]
        public Guid SocieteId { get; set; }

        [XmlElement]
        public DateTime Dt { get; set; }

        [XmlElement]
        public DocumentSyntheseInterop DocumentSynthese { get; set; }

        [XmlElement]
        public DocumentInformationInterop DocumentInformation { get; set; }

        [XmlElement]
        public DocumentAdresseInterop AdresseFacturation { get; set; }

        [XmlElement]
        public DocumentAdresseInterop AdresseLivraison { get; set; }

        [XmlElement]
        public DocumentDetailBaseInteropCollectionContainer Lignes { get; set; }

        [XmlElement]
        public DocumentDetailBaseInteropCollectionContainer Consignes { get; set; }

        [XmlElement]
        public DocumentDetailBaseInteropCollectionContainer Ristournes { get; set; }

        [XmlElement]
        public DocumentTiersInterop DocumentTiers { get { return documentTiers; } set { documentTiers = value; } }

        [XmlElement]
        public DocumentDetailBaseInteropCollectionContainer Ports { get; set; }

        [XmlElement]
        public DocumentLivraisonInterop DocumentLivraison { get { return documentLivraison; } set { documentLivraison = value; } }

        [XmlElement]
        public String EstAdresseLivraisonParDefaut { get; set; }

        [XmlElement]
        public String EstAdresseFacturationParDefaut { get; set; }

        [XmlElement]
        public DocumentInformationEDIInterop DocumentInformationEDI { get { return documentInformationEDI; } set { documentInformationEDI = value; } }
    }
}
