using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

using System;
namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class ColisageResumeCollectionContainer
    {
        private List<ColisageResumeInterop> _items = new List<ColisageResumeInterop>();

        /// <summary>
        /// Has XmlArray and DataMember, so this list is included under both XML and DataContract serialization.
        /// </summary>
        [XmlArray]
        [DataMember]
        public List<ColisageResumeInterop> Items
        {
            get
            {
                return _items;
            }
            set { _items = value; }
        }
    }
}
