/*
 * Serializable denomination keyed by an integer id. It links up to its appellation through
 * InaoAppelationId and down to its products through the Produits list, which starts empty and can
 * only be added to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract(Namespace = "")]
    public class INAODenomination
    {
        #region Propriétés

        [DataMember(Order = 0)]
        [Key]
        public int Id { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        [DataMember(Order = 2)]
        public int InaoAppelationId { get; set; }

        [DataMember]
        public List<INAOProduit> Produits { get { return _Produits; } private set { _Produits = value; } }
        private List<INAOProduit> _Produits = new List<INAOProduit>();

        #endregion
    }
}
