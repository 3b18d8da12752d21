/*
 * Wraps a list of GCCodeLibelleInterop objects so XmlSerializer writes it as one array element,
 * with each item as a child element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Représente une collection d'objets de type GCCodeLibelleInterop
    /// </summary>
    public class GCCodeLibelleInteropCollectionContainer
    {
        [System.Xml.Serialization.XmlArray]
        public List<GCCodeLibelleInterop> Items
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
        /// <summary>
        /// The list starts empty, so a new container can take items at once; the setter can still
        /// replace it with any list, including null.
        /// </summary>
        private List<GCCodeLibelleInterop> _items = new List<GCCodeLibelleInterop>();
    }
}
