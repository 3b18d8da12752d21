/*
 * Serializable reference entry keyed by a string id with a label, and with no behaviour of its
 * own.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class EtatFiscalLoge
    {
        #region Propriétés

        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        #endregion
    }
}
