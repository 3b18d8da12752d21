/*
 * Data-contract filter made of three strings: CP, Ville and Pays. None has a default, so each
 * unset one is null.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class CommuneLookupFilter
    {
        [DataMember]
        public string CP { get; set; }
        [DataMember]
        public string Ville { get; set; }
        [DataMember]
        public string Pays { get; set; }
    }
}
