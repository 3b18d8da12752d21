/*
 * An integer-keyed reference entry with a label and a code. The empty namespace and the Order
 * values fix how its elements are named and sequenced when serialized.
 */
using System;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract(Namespace = "")]
    public class Cepage 
    {
        [DataMember(Order = 0)]
        [Key]
        public int Id { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        [DataMember(Order = 2)]
        public string Code { get; set; }

    }
}
