using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité permettant de définir les informations d'une métrique envoyé à Application Insights.
    ///</summary>
    public class AppInsightMetriqueInterop
    {
        /// <summary>
        /// Nom de la métrique.
        /// </summary>
        [XmlElement]
        public string NomMetrique { get; set; }

        /// <summary>
        /// Valeur de la métrique.
        /// </summary>
        [XmlElement]
        public double ValeurMetrique { get; set; }

        /// <summary>
        /// Gestion de la liste de propriétés.
        /// </summary>
        [XmlElement]
        public Lanlavik.GC.Common.Interop.AppInsightInformationProprieteInteropCollectionContainer ListePropriete { get; set; }

    }
}
