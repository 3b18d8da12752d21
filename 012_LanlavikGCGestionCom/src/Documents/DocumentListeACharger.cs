/*
 * XML request listing what to load: a container of nullable document ids, plus one container for
 * document-level loading choices and one for line-level loading choices. Each is exposed as an
 * XmlElement property over a private field.
 */
using Lanlavik.GC.Common;
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentListeACharger
    {
        /// <summary>
        /// The fields start null, and XmlSerializer leaves out the element of any container still
        /// null when it serializes.
        /// </summary>
        GuidNullableCollectionContainer listeDocumentId;
        DocumentInfosAChargeCollectionContainer listeDocumentChargementEnum;
        DocumentDetailInfosAChargeCollectionContainer listeDocumentDetailChargementEnum;

        [System.Xml.Serialization.XmlElement]
        public GuidNullableCollectionContainer ListeDocumentId
        {
            get { return listeDocumentId; }
            set { listeDocumentId = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public DocumentInfosAChargeCollectionContainer ListeDocumentChargementEnum
        {
            get { return listeDocumentChargementEnum; }
            set { listeDocumentChargementEnum = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public DocumentDetailInfosAChargeCollectionContainer ListeDocumentDetailChargementEnum
        {
            get { return listeDocumentDetailChargementEnum; }
            set { listeDocumentDetailChargementEnum = value; }
        }
    }
}
