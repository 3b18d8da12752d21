using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Collection du typage Nomenclature UE
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class NomenclatureUECollection : List<NomenclatureUE>
    {
    }

    /// <summary>
    /// Container du typage Nomenclature UE
    /// </summary>
    [DataContract(Namespace = "")]
    public class NomenclatureUECollectionContainer
    {
        /// <summary>
        /// The empty namespace and the fixed member order on NomenclatureUE fix the XML shape.
        /// Changing either breaks reading data that is already stored or exchanged.
        /// </summary>
        [DataMember]
        public NomenclatureUECollection Items { get { return _items; } private set { _items = value; } }
        private NomenclatureUECollection _items = new NomenclatureUECollection();

    }
}
