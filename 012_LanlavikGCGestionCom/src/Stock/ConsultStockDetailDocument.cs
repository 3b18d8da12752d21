using System;
using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Document (commande ou réservation) lié à une ligne de la consultation de stock
    /// </summary>
    [DataContract(Namespace = "")]
    public class ConsultStockDetailDocument
    {
        /// <summary>
        /// Numéro du document
        /// </summary>
        [DataMember(Order = 0)]
        public string NrDoc { get; set; }

        /// <summary>
        /// Type du document
        /// </summary>
        [DataMember(Order = 1)]
        public string TypDoc { get; set; }

        /// <summary>
        /// Code technique de la société
        /// </summary>
        [DataMember(Order = 2)]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Date du document
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime DtDoc { get; set; }

        /// <summary>
        /// Code technique du client
        /// </summary>
        [DataMember(Order = 4)]
        public Guid ClientId { get; set; }

        /// <summary>
        /// Quantité
        /// </summary>
        [DataMember(Order = 5)]
        public float Qte { get; set; }

        /// <summary>
        /// Code technique du conditionnement
        /// </summary>
        [DataMember(Order = 6)]
        public Guid ConditionnementId { get; set; }

        /// <summary>
        /// Id de l'UniteStock
        /// </summary>
        [DataMember(Order = 7)]
        public string UniteStockId { get; set; }

        /// <summary>
        /// Libellé court du produit
        /// </summary>
        [DataMember(Order = 8)]
        public string LibCourtProduit { get; set; }

        /// <summary>
        /// Code technique du produit
        /// </summary>
        [DataMember(Order = 9)]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// Nom du client
        /// </summary>
        [DataMember(Order = 10)]
        public string NomClient { get; set; }

        /// <summary>
        /// Prénom du client
        /// </summary>
        [DataMember(Order = 11)]
        public string PrenomClient { get; set; }

        /// <summary>
        /// Adresse du client
        /// </summary>
        [DataMember(Order = 12)]
        public string AdresseClient { get; set; }
    }
}
