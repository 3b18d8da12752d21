using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe des vins bloqués pour l'affichage des produits
    /// </summary>
    [DataContract]
    public class VinBloquePdt
    {
        /// <summary>
        /// Identifiant du produit
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du produit
        /// </summary>
        [DataMember]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// Libelle du produit
        /// </summary>
        [DataMember]
        public string LibelleProduit { get; set; }

        /// <summary>
        /// Code millesime
        /// </summary>
        [DataMember]
        public string CodeMillesime { get; set; }

        /// <summary>
        /// Date d'echéance
        /// </summary>
        [DataMember]
        public DateTime? DtEcheance { get; set; }

        /// <summary>
        /// Solde bloqué
        /// </summary>
        [DataMember]
        public decimal SoldeBloque { get; set; }

        /// <summary>
        /// Type de blocage
        /// </summary>
        [DataMember]
        public string TypeDeBlocageId { get; set; }

        /// <summary>
        /// Entreprise Fiscale
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }
    }
}
