/*
 * Holds a list of DonneeAuditeeInterop items so XmlSerializer can read and write it as an Items
 * array element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop {
    public class DonneesAuditeesInteropCollectionContainer {
        
        [XmlArray]
        public List<DonneeAuditeeInterop> Items { get { return _items; } set { _items = value; } }
        /// <summary>
        /// Starts as an empty list, so a new container serializes an empty Items array.
        /// </summary>
        private List<DonneeAuditeeInterop> _items = new List<DonneeAuditeeInterop>();
    }
}
