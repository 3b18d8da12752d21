/*
 * Wraps a List of CptBqSocie as a collection contract with an empty namespace. The container class
 * then exposes that collection as its single Items member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Reglements
{
    [CollectionDataContract(Namespace = "")]
    public class CptBqSocieCollection : List<CptBqSocie>
    {

    }

    [DataContract(Namespace = "")]
    public class CptBqSocieCollectionContainer
    {
        /// <summary>
        /// Initialised here, so a new container has an empty list rather than null. The private
        /// setter means outside code can change the list's contents but cannot swap the list
        /// itself.
        /// </summary>
        private CptBqSocieCollection _items = new CptBqSocieCollection();

        [DataMember]
        public CptBqSocieCollection Items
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
