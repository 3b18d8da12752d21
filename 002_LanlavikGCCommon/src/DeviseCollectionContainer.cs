/*
 * XmlSerializer-only wrapper whose public Items setter and [XmlArray] let the Devise list
 * serialize as one array element.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    public class DeviseCollectionContainer
    {
        private DeviseCollection _items = new DeviseCollection();

        [XmlArray]
        public DeviseCollection Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
