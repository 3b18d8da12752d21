namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Xml.Serialization;

    /// <summary>
    /// Conteneur permettant de renvoyer une string via Web Service sans modifier le WSDL.
    ///     C'est utile pour les méthodes qui renvoient un string mais qui sont déjà lancées en prod, avec un namespace pas vide.
    /// </summary>
    public class StringContainer2
    {
        /// <summary>
        /// Only XmlSerializer attributes are used, so the element name comes from the property,
        /// Valeur.
        /// </summary>
        [XmlElement()]
        public String Valeur { get; set; }
    }
}
