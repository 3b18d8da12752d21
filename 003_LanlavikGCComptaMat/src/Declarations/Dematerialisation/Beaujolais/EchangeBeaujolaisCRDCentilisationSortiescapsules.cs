using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Sorties en CRD
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class EchangeBeaujolaisCRDCentilisationSortiescapsules
    {
        /// <summary>
        /// Sortie
        /// </summary>
        [XmlElement("sortie", Order=1)]
        [DataMember]
        public decimal Sortie
        {
            // Written only when SortieSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de Sortie
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool SortieSpecified
        {
            get; set;
        }

        /// <summary>
        /// Destruction
        /// </summary>
        [XmlElement("destruction", Order=2)]
        [DataMember]
        public decimal Destruction
        {
            // Written only when DestructionSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de Destruction
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool DestructionSpecified
        {
            get; set;
        }

        /// <summary>
        /// Déficit d'inventaire
        /// </summary>
        [XmlElement("inventaire", Order=3)]
        [DataMember]
        public decimal Inventaire
        {
            // Written only when InventaireSpecified is true. This uses the same element name as
            // the entry-side inventaire.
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
        /// Manquant
        /// </summary>
        [XmlElement("manquant", Order=4)]
        [DataMember]
        public decimal Manquant
        {
            // Written only when ManquantSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de Manquant
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool ManquantSpecified
        {
            get; set;
        }
    }
}
