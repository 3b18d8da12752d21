/*
 * A colour entry made of a string key and a label. The empty namespace and the Order values pin
 * the serialized element namespace and sequence.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Représente un couleur
    /// </summary>
    [DataContract(Namespace = "")]
    public class Couleur
    {
        [DataMember(Order = 0)]
        [Key]
        public string Id { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }
    }
}
