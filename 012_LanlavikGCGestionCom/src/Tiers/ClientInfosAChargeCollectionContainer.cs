namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// Fourniture d'un conteneur de collection de d'informations à charger pour la sérialisation XML
    /// </summary>
    public class ClientInfosAChargeCollectionContainer
    {
        /// <summary>
        /// Starts empty, so a container with no loading options still exposes a list instead of
        /// null.
        /// </summary>
        private List<ClientChargementInteropEnum> _items = new List<ClientChargementInteropEnum>();

        /// <summary>
        /// Liste des éléments du conteneur de collection d'informations à charger pour la sérialisation
        /// </summary>
        /// <value>The items.</value>
        [XmlArray()]
        public List<ClientChargementInteropEnum> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // The assigned list is shared with the caller, not copied.
                _items = value;
            }
        }
    }
}
