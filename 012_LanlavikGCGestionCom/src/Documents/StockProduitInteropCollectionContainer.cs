/*
 * Puts StockProduitInterop entries under one root object, so XmlSerializer can read and write the
 * whole list as a single document.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class StockProduitInteropCollectionContainer
    {
        [XmlArray]
        public List<StockProduitInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Starts as an empty list; Items is null only if a caller assigns null.
        /// </summary>
        private List<StockProduitInterop> _items = new List<StockProduitInterop>();
    }
}
