/*
 * Holds a list of StringContainer2 items for XML serialization, writing the items as an array and
 * their count as an attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    public class StringCollectionContainer2
    {
        [XmlAttribute()]
        public Int32 ItemsRecordCount
        {
            get
            {
                return Items.Count;
            }
            // The empty setter lets XmlSerializer write the count; a value read back is dropped.
            set { }
        }

        [XmlArray()]
        public List<StringContainer2> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        List<StringContainer2> _items = new List<StringContainer2>(); 
    }
}
