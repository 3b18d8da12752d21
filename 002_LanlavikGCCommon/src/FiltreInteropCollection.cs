using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class FiltreInteropCollection.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class FiltreInteropCollection : List<FiltreInterop>
    {
    }

    /// <summary>
    /// Class FiltreCollectionContainer.
    /// </summary>
    [DataContract(Namespace = "")]
    public class FiltreCollectionContainer
    {
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        [DataMember]
        public FiltreInteropCollection Items
        {
            // The list starts empty, so Items is not null unless a caller assigns null.
            get
            {
                return _items;
            }
            set
            {
                // Assigning replaces the whole list; previous items are not merged.
                _items = value;
            }
        }

        /// <summary>
        /// The _items
        /// </summary>
        private FiltreInteropCollection _items = new FiltreInteropCollection();
    }
}
