using System;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Booléen gérant le null pour l'interopérabilité
    /// </summary>
    public class BoolInteropNullable
	{
        /// <summary>
        /// Booléen vrai si la valeur du bool est null
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Boolean EstNull { get; set; }

        /// <summary>
        /// Valeur du booléen
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Boolean BoolValeur { get; set; }
	}
}
