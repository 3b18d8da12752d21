namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

    /// <summary>
    /// Conteneur permettant de renvoyer un StringCollection via Web Service sans modifier le WSDL.
    ///     C'est utile pour les méthodes qui renvoient un StringCollection mais qui sont déjà lancées en prod.
    /// </summary>
    [DataContract(Namespace = "")]
    public class StringCollectionContainer
    {
        /// <summary>
        /// Starts empty; the setter is private, so only deserialization or this class can replace
        /// the list.
        /// </summary>
        private StringCollection _items = new StringCollection();

        /// <summary>
        /// Liste des string
        /// </summary>
        [DataMember()]
        public StringCollection Items
        {
            get
            {
                return _items;
            }
            private set
            {
                _items = value;
            }
        }
    }
}
