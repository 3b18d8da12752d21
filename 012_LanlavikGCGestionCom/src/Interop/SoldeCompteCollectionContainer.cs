/*
 * Wraps SoldeCompteInterop records for both XML and DataContract serialization; the list starts
 * empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using System;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class SoldeCompteCollectionContainer
    {
        private List<SoldeCompteInterop> _items = new List<SoldeCompteInterop>();

        [XmlArray]
        [DataMember]
        public List<SoldeCompteInterop> Items
        {
            get { return _items; }
            // The private setter stops callers from swapping in another list; they can only change
            // the contents of this one.
            private set { _items = value; }
        }   
    }
}
