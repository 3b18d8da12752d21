/*
 * Serializable id and label pair in the empty XML namespace, with Id written before Libelle.
 */
using System;

using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract(Namespace = "")]
    public class RevendicCru
    {
        [DataMember(Order = 0)]
        [Key]
        public string Id { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }

    }
}
