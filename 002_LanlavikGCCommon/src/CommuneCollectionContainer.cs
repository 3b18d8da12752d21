/*
 * Wraps a CommuneCollection so the list travels as the Items member. The list starts empty, but a
 * payload without Items leaves it null after deserialization.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract(Namespace = "")]
    public class CommuneCollectionContainer
    {
        private CommuneCollection _items = new CommuneCollection();

        [DataMember]
        public CommuneCollection Items
        {
            get { return _items; }
            private set { _items = value; }
        }
    }
}
