using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité permettant de définir les informations d'un événement envoyé à Application Insights.
    ///</summary>
    public class AppInsightInformationInterop
    {
        /// <summary>
        /// Nom de l'événement.
        /// </summary>
        [XmlElement]
        public string NomEvenement { get; set; }

        /// <summary>
        /// Gestion de la liste de propriétés.
        /// </summary>
        [XmlElement]
        public Lanlavik.GC.Common.Interop.AppInsightInformationProprieteInteropCollectionContainer ListePropriete { get; set; }

    }
}
