namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using IW.Data.Database;

    /// <summary>
    /// Fourniture d'un conteneur de collection d'actions pour sérialisation XML
    /// </summary>
    public class ActionComInteropCollectionContainer
    {
        /// <summary>
        /// Starts empty, so a new container hands callers and XmlSerializer an empty list rather
        /// than null.
        /// </summary>
        private List<ActionComInterop> _items = new List<ActionComInterop>();

        /// <summary>
        /// Liste des éléments du conteneur de collection d'actions
        /// </summary>
        /// <value>The items.</value>
        [XmlArray()]
        [DataMember]
        public List<ActionComInterop> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Keeps the caller's list itself, not a copy, so later changes to that list show
                // in the container.
                _items = value;
            }
        }
    }
}
