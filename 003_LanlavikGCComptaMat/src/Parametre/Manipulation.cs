/*
 * Stores a manipulation as a serializable data contract keyed by a string Id, with two separate
 * labels, Libelle and LibManip.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class Manipulation
    {
        [Key]
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]        
        public string LibManip { get; set; }
    }
}
