using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region SituationTVAInteropCollection

    /// <summary>
    /// Collection de SituationTVAInterop utilisée par l'interop
    /// </summary>
    [CollectionDataContract ( Namespace = "" )]
    public class SituationTVAInteropCollection : List<SituationTVAInterop>
    {
    }
    /// <summary>
    /// Container d'une Collection de SituationTVAInterop utilisée par l'interop
    /// </summary>
    [DataContract ( Namespace = "" )]
    public class SituationTVAInteropCollectionContainer
    {
        /// <summary>
        /// This empty default exists only for instances built in code. Deserialization leaves Items
        /// null when the message has no Items element.
        /// </summary>
        private SituationTVAInteropCollection _items = new SituationTVAInteropCollection();
        /// <summary>
        /// Collection de SituationTVAInterop utilisée par l'interop
        /// </summary>
        [ DataMember ]
        public SituationTVAInteropCollection Items
        {
            get { return _items; }
            // The setter is private so only the serializer and this class can replace the list,
            // and callers work on its contents.
            private set { _items = value; }
        }

    }


        #endregion
}
