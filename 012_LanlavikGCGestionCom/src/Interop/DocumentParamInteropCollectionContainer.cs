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
        /// Only XmlSerializer carries this list; without DataMember, data-contract output omits it.
        /// </summary>
        [XmlArray]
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
