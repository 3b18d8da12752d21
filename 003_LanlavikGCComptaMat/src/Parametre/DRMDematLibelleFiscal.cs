/*
 * Serializable parameter record that gives a fiscal label, keyed by its string code, an optional
 * degree range. Each bound is a nullable double with its own nullable comparison operator, so
 * either side of the range may be absent.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class DRMDematLibelleFiscal
    {
        #region Propriétés

        [DataMember]
        [Key]
        public string Code { get; set; }

        [DataMember]
        public double? DegreMax { get; set; }

        [DataMember]
        public double? DegreMin { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public TypeOperateurComparaisonArith? TypeOperateurComparaisonMaxArith { get; set; }

        [DataMember]
        public TypeOperateurComparaisonArith? TypeOperateurComparaisonMinArith { get; set; }

        #endregion
    }
}
