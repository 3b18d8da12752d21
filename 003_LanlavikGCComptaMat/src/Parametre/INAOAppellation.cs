/*
 * Serializable appellation record at the top of an id-linked tree in which each appellation holds
 * denominations and each denomination holds products. ParametreComptaMatRequetesCache keeps a
 * cache list for each of these three types, keyed by integer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract(Namespace = "")]
    public class INAOAppellation
    {
        #region Propriétés

        [DataMember(Order = 0)]
        [Key]
        public int Id { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        [DataMember(Order = 2)]
        public string Reference { get; set; }

        [DataMember(Order = 3)]
        public int TypeVinAlcId { get; set; }

        /// <summary>
        /// Like the other unordered members, this is serialized before the ordered ones. Each
        /// INAODenomination points back to this Id through InaoAppelationId.
        /// </summary>
        [DataMember]
        public List<INAODenomination> Denominations { get { return _Denominations; } private set { _Denominations = value; } }
        private List<INAODenomination> _Denominations = new List<INAODenomination>();

        [DataMember]
        public String QualiteAlcId { get; set; }

        [DataMember]
        public Int32? EBacchusId { get; set; }

        [DataMember]
        public Boolean EstSoumisDelaiCommercialisation { get; set; }

        #endregion
    }
}
