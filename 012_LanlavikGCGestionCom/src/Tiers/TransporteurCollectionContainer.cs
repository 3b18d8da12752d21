/*
 * Holds a list of TransporteurInterop entries in one object that both XmlSerializer and the
 * DataContract serializer can read and write.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// An empty namespace leaves the data contract's XML names without a namespace.
    /// </summary>
    [DataContract(Namespace = "")]

    public class TransporteurCollectionContainer
    {
        [System.Xml.Serialization.XmlArray]
        [DataMember]
        public List<TransporteurInterop> Items
        {
            get
            {
                return _items;
            }
            set { _items = value; }
        }

        /// <summary>
        /// Starts empty, so Items is non-null unless the setter assigns null.
        /// </summary>
        private List<TransporteurInterop> _items = new List<TransporteurInterop>();
    }
}
