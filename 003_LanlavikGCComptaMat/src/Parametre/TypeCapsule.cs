/*
 * Serializable capsule-type entry: a string key Id and a Libelle, both of them data members.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class TypeCapsule
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
