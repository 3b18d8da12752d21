/*
 * Wraps a list of DocumentListe so XmlSerializer can write or read it as one object whose
 * documents sit under an Items array element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentCollectionContainer
    {
        #region Accesseurs

        /// <summary>Obtient les documents de la collection</summary>
        [XmlArray]
        public List<DocumentListe> Items
        {
            get { return _items; }
        }
        /// <summary>
        /// Created here and never replaced, so Items is never null; with no setter, deserialization
        /// adds to this same list.
        /// </summary>
        private List<DocumentListe> _items = new List<DocumentListe>();

        #endregion

    }
}
