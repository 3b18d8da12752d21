/*
 * Wraps a list of ColisageUIInterop records in one object for serialization; the list starts
 * empty, not null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class ColisageUICollectionContainer
    {
        private List<ColisageUIInterop> _items = new List<ColisageUIInterop>();

        /// <summary>
        /// The setter replaces the whole list, so a null assignment leaves Items null.
        /// </summary>
        [XmlArray]
        public List<ColisageUIInterop> Items
        {
            get
            {
                return _items;
            }
            set { _items = value; }
        }
    }
}
