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
        /// Has XmlArray but no DataMember, so under DataContract this list is left out entirely.
        /// </summary>
        [XmlArray]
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
