/*
 * Wraps a list of GuidNullableContainer so XML serialization emits it as one array element named
 * Items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    public class GuidNullableCollectionContainer
    {
        [XmlArray]
        public List<GuidNullableContainer> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Starts empty, though the setter can replace it with any list.
        /// </summary>
        private List<GuidNullableContainer> _items = new List<GuidNullableContainer>();
    }
}
