/*
 * Packages ControleIntegriteReglementInterop records for XML serialization; the count attribute is
 * never stored and always comes from the item list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Conteneur de generation xml pour ControleIntegriteReglementInteropCollectionContainer.
    /// </summary>
    public class ControleIntegriteReglementInteropCollectionContainer
    {
        [XmlAttribute]
        public int ItemsRecordCount
        {
            get
            {
                return Items.Count;
            }
            // Left empty: XmlSerializer serializes a public property only if it has a setter, and
            // the count it reads back is dropped.
            set
            {
            }
        }

        /// <summary>
        /// Replaces the whole backing list; ItemsRecordCount then counts whatever list was assigned
        /// here.
        /// </summary>
        [XmlArray]
        public List<ControleIntegriteReglementInterop> Items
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
        private List<ControleIntegriteReglementInterop> _items = new List<ControleIntegriteReglementInterop>();
    }

}
