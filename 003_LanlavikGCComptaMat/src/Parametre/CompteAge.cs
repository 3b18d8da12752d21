/*
 * A string-keyed reference entry with a label, serialized as a plain data contract.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class CompteAge
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
