/*
 * Filter holding one optional tiers id for contact lists; null means no tiers is given.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class ContactListeLookupFilter
    {
        [DataMember]
        public Guid? TiersId { get; set; }
    }
}
