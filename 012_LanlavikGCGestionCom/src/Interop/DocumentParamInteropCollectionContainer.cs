using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class DocumentParamInteropCollectionContainer
    {
        private List<DocumentParamInterop> _items = new List<DocumentParamInterop>();

        /// <summary>
        /// Has XmlArray and DataMember, so this list is carried under both XML and DataContract serialization.
        /// </summary>
        [XmlArray]
        [DataMember]
        public List<DocumentParamInterop> Items
        {
            get
            {
                return _items;
            }
            set { _items = value; }
        }
    }
}
