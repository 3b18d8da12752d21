/*
 * Serializable movement-nature entry keyed by a string id with a label, and nothing more.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class MvtComptaMatNature
    {
        #region Propriétés

        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        #endregion //Propriétés
    }
}
