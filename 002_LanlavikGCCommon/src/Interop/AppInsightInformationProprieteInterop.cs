using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité permettant de définir les informations d'une propriété d'un événement.
    ///</summary>
    public class AppInsightInformationProprieteInterop
    {
        /// <summary>
        /// Nom de la propriété.
        /// </summary>
        [XmlElement]
        public string NomPropriete { get; set; }

        /// <summary>
        /// Valeur de la propriété.
        /// </summary>
        [XmlElement]
        public string Valeur { get; set; }
    }
}
