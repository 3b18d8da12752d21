using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Collection de dates
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class DateTimeCollection : List<DateTime>
    {
    }

    /// <summary>
    /// Container de collection de dates
    /// </summary>
    [DataContract(Namespace = "")]
    public class DateTimeCollectionContainer
    {
        /// <summary>
        /// Initialized here so Items is never null. The private setter is still reachable by
        /// DataContractSerializer when it deserializes.
        /// </summary>
        private DateTimeCollection _items = new DateTimeCollection();

        /// <summary>Property Items</summary>
        /// <returns>Items</returns>
        [DataMember]
        public DateTimeCollection Items { get { return _items; } private set { _items = value; } }
    }
}
