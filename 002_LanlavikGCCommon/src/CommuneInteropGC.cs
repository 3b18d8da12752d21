/*
 * Interop record of a commune in the empty XML namespace, holding Pays as well as the Commune
 * fields. The explicit Order values fix the element sequence as CP, CodeInsee, Id, Nom, Pays, so
 * renaming a member would not reorder the output.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
namespace Lanlavik.GC.Common
{
    [DataContract(Namespace = "")]
    public class CommuneInteropGC
    {
        [DataMember(Order = 0)]
        public string CP { get; set; }

        [DataMember(Order = 1)]
        public string CodeInsee { get; set; }

        [DataMember(Order = 2)]
        [Key]
        public Guid Id { get; set; }

        [DataMember(Order = 3)]
        public string Nom { get; set; }

        [DataMember(Order = 4)]
        public string Pays { get; set; }

    }
}
