namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// Fourniture d'un conteneur de collection de clients pour sérialisation XML
    /// </summary>
    public class ClientBaseInteropCollectionContainer
    {
        /// <summary>
        /// Starts empty, so a container built with no clients still returns a list, not null.
        /// </summary>
        private List<ClientBaseInterop> _items = new List<ClientBaseInterop>();

        /// <summary>
        /// Liste des éléments du conteneur de collection de clients
        /// </summary>
        /// <value>The items.</value>
        [XmlArray()]
        public List<ClientBaseInterop> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Stores the given list by reference, so the caller and the container share it.
                _items = value;
            }
        }
    }
}
