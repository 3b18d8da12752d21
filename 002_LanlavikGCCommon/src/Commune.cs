/*
 * Data-contract record with a Guid Id marked [Key] and three strings, CP, CodeInsee and Nom, each
 * null until set.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class Commune
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public string CP { get; set; }

        [DataMember]
        public string CodeInsee { get; set; }

        [DataMember]
        public string Nom { get; set; }
    }
}
