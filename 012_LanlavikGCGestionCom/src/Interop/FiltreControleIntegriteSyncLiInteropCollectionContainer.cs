using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Wraps FiltreControleIntegriteSyncLiInterop records for XML serialization, writing their
    /// count as an attribute beside the array.
    /// </summary>
    public class FiltreControleIntegriteSyncLiInteropCollectionContainer
    {
        private List<FiltreControleIntegriteSyncLiInterop> _items = new List<FiltreControleIntegriteSyncLiInterop>();

        /// <summary>
        /// Read from Items.Count, so 3 records write 3; the empty setter discards any incoming
        /// value, and a null Items makes reading throw.
        /// </summary>
        [XmlAttribute]
        public int ItemsRecordCount
        {
            get { return this.Items.Count; }
            set { }
        }

        [XmlArray]
        public List<FiltreControleIntegriteSyncLiInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
