/*
 * XML-serializable counterpart of DocumentDetailBase. TypeLigne is a string rather than the enum,
 * ArticlesAssocies is a collection container rather than a List, and the stock product appears as
 * DocumentDetailProduit of type StockProduitInterop rather than under the name Produit. Code
 * converting between the two forms must map these members one by one.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailBaseInterop
    {
        /// <summary>
        /// These private fields are not serialized themselves; XmlSerializer goes through the
        /// public properties below.
        /// </summary>
        private DocumentDetailInformationInterop documentDetailInformation;
        private DocumentDetailHistoriqueInterop documentDetailHistorique;
        private DocumentDetailSyntheseInterop documentDetailSynthese;
        private StockProduitInterop documentDetailProduit;
        private DocumentDetailStockComptaMatInterop documentDetailStockComptaMat;

        [XmlElement]
        public Guid Id { get; set; }

        [XmlElement]
        public String TypeLigne { get; set; }

        [XmlElement]
        public Int32 NrLigne { get; set; }

        /// <summary>
        /// DateTime is a value type, so DtLivraison is always written, as DateTime.MinValue if it
        /// was never set.
        /// </summary>
        [XmlElement]
        public DateTime DtLivraison { get; set; }

        [XmlElement]
        public Guid DocumentId { get; set; }

        [XmlElement]
        public DocumentDetailInformationInterop DocumentDetailInformation { get { return documentDetailInformation; } set { documentDetailInformation = value; } }

        [XmlElement]
        public DocumentDetailHistoriqueInterop DocumentDetailHistorique { get { return documentDetailHistorique; } set { documentDetailHistorique = value; } }

        /// <summary>
        /// A null container leaves the element out of the XML.
        /// </summary>
        [XmlElement]
        public DocumentDetailArticleAssocieInteropCollectionContainer ArticlesAssocies { get; set; }

        [XmlElement]
        public DocumentDetailSyntheseInterop DocumentDetailSynthese { get { return documentDetailSynthese; } set { documentDetailSynthese = value; } }

        [XmlElement]
        public StockProduitInterop DocumentDetailProduit { get { return documentDetailProduit; } set { documentDetailProduit = value; } }

        [XmlElement]
        public DocumentDetailStockComptaMatInterop DocumentDetailStockComptaMat { get { return documentDetailStockComptaMat; } set { documentDetailStockComptaMat = value; } }

       
    }
}
