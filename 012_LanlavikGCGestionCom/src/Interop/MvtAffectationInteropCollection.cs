using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region MvtAffectationInteropCollection

    /// <summary>
    /// Collection de MvtAffectationInterop utilisée par l'interop
    /// </summary>
    [CollectionDataContract ( Namespace = "" )]
    public class MvtAffectationInteropCollection : List<MvtAffectationInterop>
    {
    }

    /// <summary>
    /// Container d'une Collection de MvtAffectationInterop utilisée par l'interop
    /// </summary>
    [DataContract ( Namespace = "" )]
    public class MvtAffectationInteropCollectionContainer
    {
        /// <summary>
        /// This default list exists only for instances built in code. After deserialization Items
        /// is null if the Items element was missing.
        /// </summary>
        private MvtAffectationInteropCollection _items = new MvtAffectationInteropCollection();
        /// <summary>
        /// Collection de MvtAffectationInterop
        /// </summary>
        [ DataMember ]
        public MvtAffectationInteropCollection Items
        {
            get { return _items; }
            // The setter is private so the serializer can still assign Items while callers keep
            // the same list instance.
            private set { _items = value; }
        }

    }


    #endregion
}
