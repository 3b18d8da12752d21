/*
 * A reference entry that pairs a string identifier, tagged as the key, with its display label.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class CategPdtImposable
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
