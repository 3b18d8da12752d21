/*
 * An entry keyed by its label rather than its code, with a Utilise flag. Two entries with the same
 * label share one key value.
 */
using System;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class DRMDematLibelleCiel
    {
        [DataMember]
        [Key]
        public string Libelle { get; set;}
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public bool Utilise { get; set; }
    }
}
