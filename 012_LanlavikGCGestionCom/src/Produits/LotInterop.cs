using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe de lot inter opérationel.= interne.
    /// </summary>
    [DataContract(Namespace = "")]
    public class LotInterop
    {
        #region prop
        /// <summary>
        /// Identifiant.
        /// </summary>
        [DataMember(Order = 0)]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du fournisseur.
        /// </summary>
        [DataMember(Order = 1)]
        public Guid? FournisseurId { get; set; }

        /// <summary>
        /// DLC
        /// </summary>
        [DataMember(Order = 2)]
        public DateTime DLC { get; set; }

        /// <summary>
        ///DLUO
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime DLUO { get; set; }

        /// <summary>
        /// Libellé court
        /// </summary>
        [DataMember(Order = 4)]
        public string Libelle { get; set; }

        /// <summary>
        /// Date de création.
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime Date { get; set; }

        /// <summary>
        /// Code du lot
        /// </summary>
        [DataMember(Order = 6)]
        public string Code { get; set; }

        /// <summary>
        /// Fournisseur.
        /// </summary>
        [DataMember(Order = 7)]
        public TiersDoc Fournisseur { get; set; }

        /// <summary>
        /// Date de tirage.
        /// </summary>
        [DataMember(Order = 8)]
        public DateTime DtTirage { get; set; }

        /// <summary>
        /// Transition vers TypeCommerciablisation (initialement EstInscritCompictabiliteMateriallisee)
        /// </summary>
        [DataMember(Order = 9)]
        public int TypeCommercialisation { get; set; }

        /// <summary>
        /// Permet de filtrer les lots qui qui sont envoyer
        /// </summary>
        [DataMember(Order = 10)]
        public bool EstInscritComptaMatCommercialisation { get; set; }

        /// <summary>
        /// Sitution Sup
        /// </summary>
        [DataMember(Order = 11)]
        public int Sup { get; set; }
        #endregion
    }
}
