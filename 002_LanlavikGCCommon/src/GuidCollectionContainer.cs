namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

    /// <summary>
    /// Conteneur permettant de renvoyer un GuidCollection via Web Service sans modifier le WSDL.
    ///     C'est utile pour les méthodes qui renvoient un GuidCollection mais qui sont déjà lancées en prod.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GuidCollectionContainer
    {
        /// <summary>
        /// Starts as an empty collection so callers can add to Items without a null check; a caller
        /// or a deserialized message can still set it to null.
        /// </summary>
        private GuidCollection _items = new GuidCollection();

        /// <summary>
        /// Liste des guids
        /// </summary>
        [DataMember]
        [XmlElement]
        public GuidCollection Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }
    }
}
