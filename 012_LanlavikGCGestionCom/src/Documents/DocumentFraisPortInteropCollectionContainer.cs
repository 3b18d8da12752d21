/*
 * Holds a list of DocumentFraisPortInterop objects that XmlSerializer writes and reads as one
 * array element named Items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentFraisPortInteropCollectionContainer
    {
        [XmlArray]
        public List<DocumentFraisPortInterop> Items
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
        /// Starts as an empty list, so a new container returns a list rather than null.
        /// </summary>
        private List<DocumentFraisPortInterop> _items = new List<DocumentFraisPortInterop>();
    }
}
