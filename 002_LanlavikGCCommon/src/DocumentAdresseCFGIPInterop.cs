using System;
using CFGIP.Entites;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe reprenant les champs de l'entité AdresseCFGIP permettant de spécifier l'attribut XmlElement
    /// et de faire passer l'objet dans le package.
    /// </summary>
    public class DocumentAdresseCFGIPInterop
    {
        /// <summary>
        ///     Adresse de distribution
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string Adresse { get; set; }

        /// <summary>
        ///     Complément d'adresse
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string Complement { get; set; }

        /// <summary>
        ///     Code postal
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string CodePostal { get; set; }

        /// <summary>
        ///     Commune
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string Commune { get; set; }

        /// <summary>
        ///     Boîte postale de distribution
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string BoitePostale { get; set; }

        /// <summary>
        ///     Code postal du bureau distributeur
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string CodePostalDistrib { get; set; }

        /// <summary>
        ///     Commune distributrice
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string CommuneDistrib { get; set; }

        /// <summary>
        ///     Code 'CEDEX'
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string Cedex { get; set; }

        /// <summary>
        ///     Code pays ISO à 2 lettres
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string CodePays { get; set; }

        /// <summary>
        ///     Region, Location district... ex : Chateauneuf du pape, Schlossberg, ...
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string Province { get; set; }

        /// <summary>
        ///     Numéro d'identification
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string NrIdentification { get; set; }
    }
}
