/*
 * Wraps a list of ControleIntegriteDocumentInterop records for XmlSerializer, which writes the
 * list as an XML array and its element count as an attribute on the container element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Conteneur de generation xml pour ControleIntegriteDocumentInteropCollectionContainer.
    /// </summary>
    public class ControleIntegriteDocumentInteropCollectionContainer
    {
        /// <summary>
        /// Derived from Items on every read; the empty setter lets XmlSerializer treat it as
        /// read/write while discarding any incoming value.
        /// </summary>
        [XmlAttribute]
        public int ItemsRecordCount
        {
            get
            {
                return Items.Count;
            }
            set
            {
            }
        }

        [XmlArray]
        public List<ControleIntegriteDocumentInterop> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }
        /// <summary>
        /// Starts empty, so a fresh container serializes a count of 0.
        /// </summary>
        private List<ControleIntegriteDocumentInterop> _items = new List<ControleIntegriteDocumentInterop>();
    }

}
