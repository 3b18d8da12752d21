/*
 * Serializable data contract carrying the settings of an advanced stock printout: sort criteria,
 * print options, filter criteria, two article-type flags and a list of product keys, each
 * exchanged as a data member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class ImpressionStockAvanceeUI
    {
        [DataMember]
        public ImpressionStockCritereTri ImpressionCritereTri { get; set; }

        [DataMember]
        public ImpressionStockOptions ImpressionOptions { get; set; }

        [DataMember]
        public ImpressionStockCritereFiltre ImpressionCritereFiltre { get; set; }

        [DataMember]
        public bool TypeArtVA { get; set; }

        [DataMember]
        public bool TypeArtAutre { get; set; }

        /// <summary>
        /// Null unless a caller assigns it, because the class creates no list itself.
        /// </summary>
        [DataMember]
        public List<EntityKey> ProduitsKey { get; set; }
    }
}
