/*
 * A code entry keyed by Variante rather than Racine, so several entries can share one Racine. It
 * also carries a label and an EstSupprime flag as plain data.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class DRMDematCodeINAO
    {
        #region Propriétés

        [DataMember]
        public bool EstSupprime { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string Racine { get; set; }

        [DataMember]
        [Key]
        public string Variante{ get; set; }

        #endregion
    }
}
