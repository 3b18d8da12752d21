/*
 * Serializes ControleIntegriteSyncEnInterop records with XmlSerializer: the items form an XML
 * array and the attribute carries their count, read live from Items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Conteneur de generation xml pour ControleIntegriteSyncEnInteropCollectionContainer.
    /// </summary>
    public class ControleIntegriteSyncEnInteropCollectionContainer
    {
        [XmlAttribute]
        public int ItemsRecordCount
        {
            // Reads Items.Count each time, so adding or removing items updates the attribute with
            // no extra bookkeeping.
            get
            {
                return Items.Count;
            }
            set
            {
            }
        }

        [XmlArray]
        public List<ControleIntegriteSyncEnInterop> Items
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
        /// Non-null default, so callers can add items without assigning a list first.
        /// </summary>
        private List<ControleIntegriteSyncEnInterop> _items = new List<ControleIntegriteSyncEnInterop>();
    }

}
