/*
 * Serializable entry keyed by a string id that maps a code string to a resource string, with no
 * checks on either.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class LibImprTitreMvt
    {
        #region Propriétés

        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public String Code { get; set; }

        [DataMember]
        public String Resource { get; set; }

        #endregion
    }
}
