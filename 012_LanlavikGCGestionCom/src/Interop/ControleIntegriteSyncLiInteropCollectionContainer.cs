/*
 * Serializes a list of ControleIntegriteSyncLiInterop records as an XML array, with a count
 * attribute on the container computed from the list rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Conteneur de generation xml pour ControleIntegriteSyncLiInteropCollectionContainer.
    /// </summary>
    public class ControleIntegriteSyncLiInteropCollectionContainer
    {
        [XmlAttribute]
        public int ItemsRecordCount
        {
            get
            {
                return Items.Count;
            }
            // Accepts and drops the deserialized count; ItemsRecordCount stays equal to
            // Items.Count.
            set
            {
            }
        }

        [XmlArray]
        public List<ControleIntegriteSyncLiInterop> Items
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
        /// Empty at construction; serializing an untouched container yields a zero count and no
        /// items.
        /// </summary>
        private List<ControleIntegriteSyncLiInterop> _items = new List<ControleIntegriteSyncLiInterop>();
    }

}
