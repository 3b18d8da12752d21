using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
    /// Classe ImpressionTPVInfoRetour regroupant les informations de retour de l'impression ticket en V2 de l'interop, sérialisable en XML
    /// </summary>
    public class ImpressionTPVInfoRetour
    {

        /// <summary>
        /// CheminFichierXML propriété de ImpressionTPVInfoRetour
        /// </summary>
        [ XmlElement ]
        public string CheminFichierXML { get; set; }

        /// <summary>
        /// PresenceTaxeSansTva propriété de ImpressionTPVInfoRetour
        /// </summary>
        [ XmlElement ]
        public bool PresenceTaxeSansTva { get; set; }



    }
}
