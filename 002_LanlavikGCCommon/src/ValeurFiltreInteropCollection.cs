using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class ValeurFiltreInteropCollection.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class ValeurFiltreInteropCollection : List<ValeurFiltreInterop>
    {
    }

    /// <summary>
    /// Class ValeurFiltreCollectionContainer.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ValeurFiltreCollectionContainer
    {
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        [DataMember]
        public ValeurFiltreInteropCollection Items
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
        private ValeurFiltreInteropCollection _items = new ValeurFiltreInteropCollection();
    }
}
