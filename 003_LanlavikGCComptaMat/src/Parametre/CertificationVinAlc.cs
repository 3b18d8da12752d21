/*
 * A reference entry with a string key and a label, serialized as a plain data contract with no
 * ordering.
 */
using System;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class CertificationVinAlc
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
