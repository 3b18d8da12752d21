using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region InfosTitreMvtCollection

    /// <summary>
    /// Collection d'InfosTitreMvtInterop utilisée par l'interop
    /// </summary>
    [ CollectionDataContract ( Namespace = "" ) ]
    public class InfosTitreMvtCollection : List<InfosTitreMvtInterop>
    {
    }

    /// <summary>
    /// Container d'une Collection d'InfosTitreMvtInterop utilisée par l'interop
    /// </summary>
    [ DataContract ( Namespace = "" ) ]
    public class InfosTitreMvtInteropCollectionContainer
    {
        /// <summary>
        /// The serializer skips this initializer when reading. An incoming container without an
        /// Items element leaves Items null.
        /// </summary>
        private InfosTitreMvtCollection _items = new InfosTitreMvtCollection();

        /// <summary>
        /// Collection d'InfosTitreMvtInterop utilisée par l'interop
        /// </summary>
        [ DataMember ]
        public InfosTitreMvtCollection Items
        {
            get { return _items; }
            // Unlike the other containers, this setter is public, so callers may replace the list
            // or set it to null.
            set { _items = value; }
        }

    }
    #endregion
}
