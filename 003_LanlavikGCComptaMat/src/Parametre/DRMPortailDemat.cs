/*
 * Serializable portal record with an address and a label, keyed by an enum value from ParametreCst
 * rather than by a number or a string.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class DRMPortailDemat
    {
        #region Propriétés

        [DataMember]
        public string Adresse { get; set; }

        [DataMember]
        [Key]
        public ParametreCst.TypeDRMPortailDemat Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        #endregion
    }
}
