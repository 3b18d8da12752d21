/*
 * Gives a list of DocumentInformationEDIInterop a single root type, so XmlSerializer can handle
 * the list as one document.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentInformationEDIInteropCollectionContainer
    {
        [XmlArray]
        public List<DocumentInformationEDIInterop> Items
        {
            get { return _items; }
            // The setter swaps in the caller's list as given; null is accepted.
            set { _items = value; }
        }
        private List<DocumentInformationEDIInterop> _items = new List<DocumentInformationEDIInterop>();
    }
}
