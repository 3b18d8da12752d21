using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region DocumentEcheanceInteropCollection

    /// <summary>
    /// Collection d'échéances utilisée par l'interop
    /// </summary>
    [CollectionDataContract ( Namespace = "" )]
    public class DocumentEcheanceInteropCollection : List<DocumentEcheanceInterop>
    {
    }

    /// <summary>
    /// Container d'une Collection d'échéances utilisée par l'interop
    /// </summary>
    [DataContract ( Namespace = "" )]
    public class DocumentEcheanceInteropCollectionContainer
    {
        /// <summary>
        /// This initializer runs only for instances built in code. Deserialization skips it, so
        /// Items is null when the payload has no Items element.
        /// </summary>
        private DocumentEcheanceInteropCollection _items = new DocumentEcheanceInteropCollection();
        /// <summary>
        /// Collection d'échéances utilisée par l'interop
        /// </summary>
        [ DataMember ]
        public DocumentEcheanceInteropCollection Items
        {
            get { return _items; }
            // The private setter lets the data-contract serializer assign the list it reads, while
            // other code can only change the existing list's contents.
            private set { _items = value; }
        }

    }


        #endregion
}
