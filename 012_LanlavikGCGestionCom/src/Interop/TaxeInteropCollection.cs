using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region TaxeInteropCollection

    /// <summary>
    /// Collection de TaxeInterop utilisée par l'interop
    /// </summary>
    [ CollectionDataContract ( Namespace = "" ) ]
    public class TaxeInteropCollection : List<TaxeInterop>
    {
    }

    /// <summary>
    /// Container d'une Collection de TaxeInterop utilisée par l'interop
    /// </summary>
    [ DataContract ( Namespace = "" ) ]
    public class TaxeInteropCollectionContainer
    {
        /// <summary>
        /// The serializer skips this initializer, so a received container without an Items element
        /// has Items null.
        /// </summary>
        private TaxeInteropCollection _items = new TaxeInteropCollection();
        /// <summary>
        /// Collection de TaxeInterop utilisée par l'interop
        /// </summary>
        [ DataMember ]
        public TaxeInteropCollection Items
        {
            get { return _items; }
            // This setter is public, so callers may swap the list or set it to null, unlike most
            // sibling containers.
            set { _items = value; }
        }

    }
        #endregion
}
