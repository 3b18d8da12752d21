using System;
using System.Runtime.Serialization;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Spécifie les informations comptaMat pour charger et sauvegarder les données des documents commerciaux
    /// </summary>
    [DataContract]
    public class DocumentDetailStockComptaMat
    {
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public Guid DocumentDetailId { get; set; }

        /// <summary>
        /// Id du dépot lié au document détail pour la gestion du stock
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }

        /// <summary>
        /// Id de l'emplacement lié au document détail pour la gestion du stock
        /// </summary>
        [DataMember]
        public Guid? EmplacementId { get; set; }

        /// <summary>
        /// Id du dépot destination lié au document détail pour la gestion du stock 
        /// </summary>
        [DataMember]
        public Guid? DepotDestinationId { get; set; }

        /// <summary>
        /// Id de l'emplacement destination lié au document détail pour la gestion du stock
        /// </summary>
        [DataMember]
        public Guid? EmplacementDestinationId { get; set; }

        /// <summary>
        /// Id de l'écriture associé dans ComptaMat dans le cas d'un transfert titre mouvement sur l'emplacement d'origine 
        /// </summary>
        [DataMember]
        public Guid? MvtComptaMatDetailId { get; set; }

        /// <summary>
        /// Id de l'écriture associé dans ComptaMat dans le cas d'un transfert titre mouvement sur l'emplacement destination
        /// </summary>
        [DataMember]
        public Guid? MvtComptaMatDetailDestId { get; set; }

        /// <summary>
        /// Type Titre Mouvement
        /// </summary>
        [DataMember]
        public TypeTitreMvtEnum TypeTitreMvtId { get; set; }

        /// <summary>
        /// Optional: stays null when the line carries no capsule.
        /// </summary>
        [DataMember]
        public Guid? CapsuleId { get; set; }

        [DataMember]
        public double? Degre { get; set; }        
    }  
  
    /// <summary>
    /// XML twin of DocumentDetailStockComptaMat; property names and types must stay aligned with
    /// the contract so values map across without loss.
    /// </summary>
    public class DocumentDetailStockComptaMatInterop
    {
        [System.Xml.Serialization.XmlElement]
        public Guid DocumentId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid DocumentDetailId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid DepotId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid? EmplacementId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid? DepotDestinationId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid? EmplacementDestinationId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid? MvtComptaMatDetailId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid? MvtComptaMatDetailDestId { get; set; }

        /// <summary>
        /// Carried as a string here while the contract uses TypeTitreMvtEnum, so the value crosses
        /// as the enum name and must parse back to a defined member.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string TypeTitreMvtId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid? CapsuleId { get; set; }

        /// <summary>
        /// Nullable value types serialise with XmlSerializer only when a value is set; a null Degre
        /// or Guid? is simply omitted from the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public double? Degre { get; set; }
    }
}
