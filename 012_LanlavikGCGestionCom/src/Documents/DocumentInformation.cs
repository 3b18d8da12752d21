/*
 * Header data for a document, loaded for documentary documents, in two forms: DocumentInformation
 * as a data contract and DocumentInformationInterop as an XML-serializable copy with the same
 * property names in the same order. Neither class holds logic, so moving data between them is a
 * property-by-property copy. Two members change type in that copy, TypeFacturation and
 * NrActionCommerciale, as noted on those properties.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Spécifie les informations des documents utilisées lors du chargement pour les documents documentaires
    /// </summary>
    [DataContract]
    public class DocumentInformation
    {
        [DataMember]
        public Guid DocumentId { get; set; }
        [DataMember]
        public String PaysTaxation { get; set; }
        [DataMember]
        public String SituationTVA { get; set; }
        [DataMember]
        public String ModeReglement { get; set; }
        [DataMember]
        public String CategorieTarifaire { get; set; }
        [DataMember]
        public bool GestionStock { get; set; }
        [DataMember]
        public String Commentaire { get; set; }
        [DataMember]
        public bool EstRemiseQuantitative { get; set; }
        /// <summary>
        /// TypeFacturation is an enum here but a string in DocumentInformationInterop, so the copy
        /// has to convert between enum value and text in both directions.
        /// </summary>
        [DataMember]
        public DocumentCst.TypeFacturationEnum TypeFacturation { get; set; }
        /// <summary>
        /// DtSysteme, DtLivraison, DtExpedition and DtPreparation are non-nullable DateTime, so an
        /// unset date is serialized as DateTime.MinValue instead of being left out.
        /// </summary>
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember]
        public DateTime DtLivraison { get; set; }
        [DataMember]
        public Guid SiteId { get; set; }
        [DataMember]
        public bool EstVenteDirecte { get; set; }
        /// <summary>
        /// SocieteDestinationId is the only nullable Guid in the class, and it is also nullable in
        /// the interop form, so a null can pass through unchanged.
        /// </summary>
        [DataMember]
        public Guid? SocieteDestinationId { get; set; }
        [DataMember]
        public String LieuTaxation { get; set; }
        [DataMember]
        public String Exercice { get; set; }
        [DataMember]
        public DateTime DtExpedition { get; set; }
        [DataMember]
        public DateTime DtPreparation { get; set; }
        [DataMember]
        public String ZoneAlpha { get; set; }
        [DataMember]
        public String ZoneListe { get; set; }
        [DataMember]
        public String Reference { get; set; }
        [DataMember]
        public bool EstComptabilise { get; set; }
        [DataMember]
        public bool EstEligibleTitreMouvement { get; set; }
        [DataMember]
        public String ArticleCommentaire { get; set; }
        /// <summary>
        /// Commentaire devant être affiché en entête d'un document édition
        /// </summary>
        [DataMember]
        public String CommentaireInterne { get; set; }

        [DataMember]
        public String PaysTaxationId { get; set; }

        /// <summary>
        /// NrActionCommerciale is nullable here but a plain Int32 in DocumentInformationInterop, so
        /// a null must be turned into a number when it is copied across.
        /// </summary>
        [DataMember]
        public Int32? NrActionCommerciale { get; set; }
	}

    /// <summary>
    /// Mirrors DocumentInformation for XmlSerializer, which writes each property as an element
    /// named after it.
    /// </summary>
    public class DocumentInformationInterop
    {

        [System.Xml.Serialization.XmlElement]
        public Guid DocumentId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String PaysTaxation { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String SituationTVA { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String ModeReglement { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String CategorieTarifaire { get; set; }

        [System.Xml.Serialization.XmlElement]
        public bool GestionStock { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String Commentaire { get; set; }

        [System.Xml.Serialization.XmlElement]
        public bool EstRemiseQuantitative { get; set; }

        /// <summary>
        /// Text form of DocumentCst.TypeFacturationEnum, so the XML carries a string instead of the
        /// enum value.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public String TypeFacturation { get; set; }

        [System.Xml.Serialization.XmlElement]
        public DateTime DtSysteme { get; set; }

        [System.Xml.Serialization.XmlElement]
        public DateTime DtLivraison { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid SiteId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public bool EstVenteDirecte { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid? SocieteDestinationId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String LieuTaxation { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String Exercice { get; set; }

        [System.Xml.Serialization.XmlElement]
        public DateTime DtExpedition { get; set; }

        [System.Xml.Serialization.XmlElement]
        public DateTime DtPreparation { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String ZoneAlpha { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String ZoneListe { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String Reference { get; set; }

        [System.Xml.Serialization.XmlElement]
        public bool EstComptabilise { get; set; }

        [System.Xml.Serialization.XmlElement]
        public bool EstEligibleTitreMouvement { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String ArticleCommentaire { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String CommentaireInterne { get; set; }

        [System.Xml.Serialization.XmlElement]
        public String PaysTaxationId { get; set; }

        /// <summary>
        /// Unlike its DocumentInformation counterpart, this cannot be null, so XmlSerializer always
        /// writes an element for it.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Int32 NrActionCommerciale { get; set; }


    }
}
