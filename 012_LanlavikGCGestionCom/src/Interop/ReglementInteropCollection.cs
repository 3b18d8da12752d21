using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region ReglementInteropCollection

    /// <summary>
    /// Collection de ReglementInterop utilisée par l'interop
    /// </summary>
    [CollectionDataContract ( Namespace = "" )]
    public class ReglementInteropCollection : List<ReglementInterop>
    {
    }

    /// <summary>
    /// Container d'une Collection de ReglementInterop utilisée par l'interop
    /// </summary>
    [DataContract ( Namespace = "" )]
    public class ReglementInteropCollectionContainer
    {
        /// <summary>
        /// When this container is read from a message, the initializer is skipped. Items is null if
        /// the payload has no Items element.
        /// </summary>
        private ReglementInteropCollection _items = new ReglementInteropCollection();
        /// <summary>
        /// Collection de ReglementInterop utilisée par l'interop
        /// </summary>
        [ DataMember ]
        public ReglementInteropCollection Items
        {
            get { return _items; }
            // The private setter keeps callers on the same list instance while still letting the
            // serializer assign it.
            private set { _items = value; }
        }

    }


        #endregion
}
