/*
 * Holds DocumentTiersInterop objects in a list that XmlSerializer maps to a single array element
 * named Items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentTiersInteropCollectionContainer
    {
        [XmlArray]
        public List<DocumentTiersInterop> Items
        {
            get
            {
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }
        /// <summary>
        /// Initialized empty so Items can be used before any list is assigned.
        /// </summary>
        private List<DocumentTiersInterop> _items = new List<DocumentTiersInterop>();
    }
}
