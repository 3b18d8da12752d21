using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// DictionnaireContainer
    /// </summary>
    public class DictionnaireContainer
    {
        /// <summary>Property Cle</summary>
        /// <returns>Cle</returns>
        [XmlElement]
        public string Cle { get; set; }

        /// <summary>Property Valeur</summary>
        /// <returns>Valeur</returns>
        [XmlElement]
        public string Valeur { get; set; }
    }
}
