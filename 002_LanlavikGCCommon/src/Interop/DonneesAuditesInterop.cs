using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité du type DonneesAuditesInterop.
    ///</summary>
    public class DonneesAuditesInterop
    {
        /// <summary>
        /// Accesseurs des propriétés.
        /// </summary>
        [XmlElement]
        public string Identifiant2013 { get; set; }

        /// <summary>
        /// Accesseurs des propriétés.
        /// </summary>
        [XmlElement]
        public string CodeGisa { get; set; }

        /// <summary>
        /// Accesseurs des propriétés.
        /// </summary>
        [XmlElement]
        public string Produit { get; set; }

        /// <summary>
        /// Accesseurs des propriétés.
        /// </summary>
        [XmlElement]
        public string Version { get; set; }

        /// <summary>
        /// Accesseurs des propriétés.
        /// </summary>
        [XmlElement]
        public string Domaine { get; set; }

        /// <summary>
        /// Gestion de la liste de propriétés.
        /// </summary>
        [XmlElement]
        public DonneesAuditeesInteropCollectionContainer ListeDonnees { get; set; }

    }
}
