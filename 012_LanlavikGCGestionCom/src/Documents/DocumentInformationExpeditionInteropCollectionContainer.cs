/*
 * Packs DocumentInformationExpeditionInterop items into one root object, so the collection is
 * serialized to XML and read back as a single document.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentInformationExpeditionInteropCollectionContainer
    {
        [XmlArray]
        public List<DocumentInformationExpeditionInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Begins empty, so a new container needs no setup before adding items.
        /// </summary>
        private List<DocumentInformationExpeditionInterop> _items = new List<DocumentInformationExpeditionInterop>();
    }
}
