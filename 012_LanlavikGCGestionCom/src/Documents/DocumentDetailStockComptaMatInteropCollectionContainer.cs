/*
 * Wraps a list of DocumentDetailStockComptaMatInterop in one root object that XmlSerializer can
 * read and write as a whole.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailStockComptaMatInteropCollectionContainer
    {
        [XmlArray]
        public List<DocumentDetailStockComptaMatInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Starts as an empty list, so Items is non-null until a caller assigns null.
        /// </summary>
        private List<DocumentDetailStockComptaMatInterop> _items = new List<DocumentDetailStockComptaMatInterop>();
    }
}
