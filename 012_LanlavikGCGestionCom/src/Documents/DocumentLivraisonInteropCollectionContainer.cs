/*
 * Wraps a list of DocumentLivraisonInterop so XmlSerializer can write or read the documents as one
 * object under an Items array element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentLivraisonInteropCollectionContainer
    {
        #region Accesseurs

        /// <summary>Obtient les documents de la collection</summary>
        [XmlArray]
        public List<DocumentLivraisonInterop> Items
        {
            get { return _items; }
            // The setter lets a caller or deserializer replace the whole list instead of adding to
            // the existing one.
            set { _items = value; }
        }
        /// <summary>
        /// A new container starts with an empty list rather than null.
        /// </summary>
        private List<DocumentLivraisonInterop> _items = new List<DocumentLivraisonInterop>();

        #endregion

    }
}
