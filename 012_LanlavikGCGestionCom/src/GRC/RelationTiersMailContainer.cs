/*
 * Pairs one RelationTiersMail with two StringCollectionContainer2 collections, CodesTiers and
 * Fichiers, so that all three travel together in one contract.
 */
using Lanlavik.GC.Common;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    [DataContract]
    public class RelationTiersMailContainer
    {
        [DataMember]
        public RelationTiersMail Relation { get; set; }

        [DataMember]
        public StringCollectionContainer2 CodesTiers { get; set; }
        [DataMember]
        public StringCollectionContainer2 Fichiers { get; set; }
    }
}
