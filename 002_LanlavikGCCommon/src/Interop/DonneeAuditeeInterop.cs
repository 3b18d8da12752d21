using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité permettant de définir les informations d'une donnée d'audit.
    ///</summary>
    public class DonneeAuditeeInterop
    {
        /// <summary>
        /// Accesseurs des propriétés de la donnée d'audit.
        /// </summary>
        [XmlElement]
        public string Libelle { get; set; }

        /// <summary>
        /// Accesseurs des propriétés de la donnée d'audit.
        /// </summary>
        [XmlElement]
        public string Valeur { get; set; }
		
    }
}
