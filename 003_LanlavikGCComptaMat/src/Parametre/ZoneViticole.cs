/*
 * Data contract pairing a string Id key with a Libelle, serialized unqualified with Id written
 * first.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract(Namespace = "")]
    public class ZoneViticole
    {
        #region Propriétés

        [Key]
        [DataMember(Order = 0)]
        public string Id { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        #endregion
    }
}
