using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Classe FoireInterop
	/// </summary>
    public class FoireInterop
	{
        /// <summary>
        /// Code propriété de FoireInterop
        /// </summary>
        [ XmlElement ]
        public string Code { get; set; }
        /// <summary>
        /// Libelle propriété de FoireInterop
        /// </summary>
        [ XmlElement ]
        public string Libelle { get; set; }
	}
}
