/*
 * Holds DocumentDetailSyntheseInterop entries under one root object, so the collection travels as
 * a single XML document.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailSyntheseInteropCollectionContainer
    {
        /// <summary>
        /// [XmlArray] writes the list as one wrapper element, with each entry as a child.
        /// </summary>
        [XmlArray]
        public List<DocumentDetailSyntheseInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        private List<DocumentDetailSyntheseInterop> _items = new List<DocumentDetailSyntheseInterop>();
    }
}
