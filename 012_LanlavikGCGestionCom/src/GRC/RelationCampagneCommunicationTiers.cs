/*
 * Links one communication campaign to one tiers, with flags for whether the mail to that tiers was
 * sent and opened.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    [DataContract]
    public class RelationCampagneCommunicationTiers
    {
        [DataMember]
        public Guid CampagneCommunicationId { get; set; }
        [DataMember]
        public bool EstEnvoye { get; set; }
        [DataMember]
        public bool EstOuvert { get; set; }
        [DataMember]
        public Guid TiersId { get; set; }
    }
}
