/*
 * Data contract holding three carrier number strings, used as
 * TransporteurExpedition.ReferenceAdministrative.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class TransporteurRefAdmin
    {
        [DataMember]
        public string NrAccise { get; set; }
        [DataMember]
        public string NrTva { get; set; }
        [DataMember]
        public string NrClient { get; set; }
    }
}
