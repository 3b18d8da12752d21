/*
 * Data-contract shapes that exchange titles as Code and Libelle pairs in an empty XML namespace.
 * TitreInterop is one item keyed by Code. The collection is a plain list of those items. The
 * container wraps the list in an Items member that starts empty instead of null.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [CollectionDataContract(Namespace = "")]
    public class TitreInteropCollection : List<TitreInterop>
    {
    }

    [DataContract(Namespace = "")]
    public class TitreInteropCollectionContainer
    {
        TitreInteropCollection _items = new TitreInteropCollection();
        [DataMember]
        public TitreInteropCollection Items
        {
            get { return _items; }
            // Only the class itself or the serializer can replace the list, so callers fill the
            // existing instance.
            private set { _items = value; }
        }
    }

    [DataContract(Namespace = "")]
    public class TitreInterop
    {
        [DataMember(Order = 0), Key]
        public string Code { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }
    }
}
