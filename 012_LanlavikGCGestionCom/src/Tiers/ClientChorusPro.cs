/*
 * Per-client settings keyed by ClientId: an on/off sending flag and a buyer reference string.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class ClientChorusPro
    {
        [Key]
        [DataMember]
        public System.Guid ClientId { get; set; }

        [DataMember]
        public bool EstEnvoiChorusPro { get; set; }

        [DataMember]
        public string ReferenceAcheteur { get; set; }
    }
}
