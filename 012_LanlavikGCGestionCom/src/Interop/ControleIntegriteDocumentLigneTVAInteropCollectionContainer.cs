/*
 * Holds ControleIntegriteDocumentLigneTVAInterop records so XmlSerializer can emit them as one
 * array element plus a count attribute computed from the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Conteneur de generation xml pour ControleIntegriteDocumentLigneTVAInteropCollectionContainer.
    /// </summary>
    public class ControleIntegriteDocumentLigneTVAInteropCollectionContainer
    {
        /// <summary>
        /// If a deserialized count attribute disagrees with the items, nothing changes: the setter
        /// ignores the value and the getter recounts Items.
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
        public List<ControleIntegriteDocumentLigneTVAInterop> Items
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
        /// Initial empty list; for example, three added items give ItemsRecordCount="3".
        /// </summary>
        private List<ControleIntegriteDocumentLigneTVAInterop> _items = new List<ControleIntegriteDocumentLigneTVAInterop>();
    }

}
