/*
 * Exposes a List of ModeReglementInterop as a collection contract with an empty namespace. The
 * container class wraps it as one Items member, so a whole set of modes serialises as a single
 * object.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Reglements
{
    [CollectionDataContract(Namespace = "")]
    public class ModeReglementInteropCollection : List<ModeReglementInterop>
    {

    }

    [DataContract(Namespace = "")]
    public class ModeReglementInteropCollectionContainer
    {
        /// <summary>
        /// Starts as an empty list, so Items is non-null on a new container; only code inside this
        /// class can replace it.
        /// </summary>
        private ModeReglementInteropCollection _items = new ModeReglementInteropCollection();

        [DataMember]
        public ModeReglementInteropCollection Items
        {
            get
            {
                return _items;
            }
            private set
            {
                _items = value;
            }
        }
    }
}
