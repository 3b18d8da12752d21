/*
 * Holds DocumentSupprimeListeInterop records in one list for XML serialization; the list starts
 * empty, and the setter swaps in another list outright.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class DocumentSupprimeListeInteropCollectionContainer
    {
        private List<DocumentSupprimeListeInterop> _items = new List<DocumentSupprimeListeInterop>();

        [XmlArray]
        public List<DocumentSupprimeListeInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
