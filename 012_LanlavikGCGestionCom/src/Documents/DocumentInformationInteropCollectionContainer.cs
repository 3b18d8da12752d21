/*
 * Wraps DocumentInformationInterop items in one object, so the whole list passes through
 * XmlSerializer as a single document.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentInformationInteropCollectionContainer
    {
        [XmlArray]
        public List<DocumentInformationInterop> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Initialized empty, so Items returns a list until replaced.
        /// </summary>
        private List<DocumentInformationInterop> _items = new List<DocumentInformationInterop>();
    }
}
