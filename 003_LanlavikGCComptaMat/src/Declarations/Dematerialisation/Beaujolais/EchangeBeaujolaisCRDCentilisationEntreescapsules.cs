using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Entrées en CRD
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class EchangeBeaujolaisCRDCentilisationEntreescapsules
    {
        /// <summary>
        /// Déclaration de stock
        /// </summary>
        [XmlElement("declaration-stock", Order=1)]
        [DataMember]
        public decimal DeclarationStock
        {
            // Written only when DeclarationStockSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de DeclarationStock
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool DeclarationStockSpecified
        {
            get; set;
        }

        /// <summary>
        /// Achat
        /// </summary>
        [XmlElement("achats", Order=2)]
        [DataMember]
        public decimal Achats
        {
            // Written only when AchatsSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de Achats
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool AchatsSpecified
        {
            get; set;
        }

        /// <summary>
        /// Entrées d'inventaire
        /// </summary>
        [XmlElement("inventaire", Order=3)]
        [DataMember]
        public decimal Inventaire
        {
            // Written only when InventaireSpecified is true. The element name inventaire is reused
            // in the sorties type.
            get; set;
        }

        /// <summary>
        /// Specifié de Inventaire
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool InventaireSpecified
        {
            get; set;
        }

        /// <summary>
        /// Retours
        /// </summary>
        [XmlElement("retours", Order=4)]
        [DataMember]
        public decimal Retours
        {
            // Written only when RetoursSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de Retours
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool RetoursSpecified
        {
            get; set;
        }

        /// <summary>
        /// Excédents d'inventaire
        /// </summary>
        [XmlElement("excedents", Order=5)]
        [DataMember]
        public decimal Excedents
        {
            // Written only when ExcedentsSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de Excedents
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool ExcedentsSpecified
        {
            get; set;
        }
    }
}
