namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Informations unitaires d'une quantité
    /// </summary>
    [DataContract()]
    public class Quantite
    {
        /// <summary>
        /// Code de la quantité
        /// </summary>
        [DataMember()]
        [XmlElement()]
        [Key()]
        public string Code { get; set; }

        /// <summary>
        /// Nombre de decimales à conserver pendant le contrôle de saisie
        /// </summary>
        [DataMember()]
        [XmlElement()]
        public int NbDecimales { get; set; }

        /// <summary>
        /// Indique si séparateur visuel à afficher
        /// </summary>
        [DataMember()]
        [XmlElement()]
        public bool EstAfficheSeparateur { get; set; }
    }
}
