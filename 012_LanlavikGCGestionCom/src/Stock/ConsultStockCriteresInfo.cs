using System;
using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Contient les informations sur les critères saisis par l'utilisateur
    /// </summary>
    [DataContract(Namespace = "")]
    public class ConsultStockCriteresInfo
    {
        /// <summary>
        /// Code du produit recherché
        /// </summary>
        [DataMember(Order = 0)]
        public Guid? ProduitId { get; set; }

        /// <summary>
        /// Code du conditionnement recherché
        /// </summary>
        [DataMember(Order = 1)]
        public Guid? CondiId { get; set; }

        /// <summary>
        /// Code de la famille de produit recherchée
        /// </summary>
        [DataMember(Order = 2)]
        public Guid? FamPdtId { get; set; }

        /// <summary>
        /// Code du millésime recherché
        /// </summary>
        [DataMember(Order = 3)]
        public Guid? MillesimeId { get; set; }

        /// <summary>
        /// Code de la cuvée recherchée
        /// </summary>
        [DataMember(Order = 4)]
        public Guid? CuveeId { get; set; }

        /// <summary>
        /// Code de l'emballage recherché
        /// </summary>
        [DataMember(Order = 5)]
        public Guid? EmballageId { get; set; }

        /// <summary>
        /// Code du lot recherché
        /// </summary>
        [DataMember(Order = 6)]
        public Guid? LotId { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 7)]
        public string Carac1 { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 8)]
        public string Carac2 { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 9)]
        public string Carac3 { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 10)]
        public string Carac4 { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 11)]
        public string Carac5 { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 12)]
        public string Carac6 { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 13)]
        public string Carac7 { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 14)]
        public string Carac8 { get; set; }

        /// <summary>
        /// Une caractéristique recherchée
        /// </summary>
        [DataMember(Order = 15)]
        public string Carac9 { get; set; }

        /// <summary>
        /// Type de produit recherché
        /// </summary>
        [DataMember(Order = 16)]
        public ConsultStockTypeProduit ConsultStockTypeProduit { get; set; }

        /// <summary>
        /// Couleur recherchée
        /// </summary>
        [DataMember(Order = 17)]
        public string CouleurId { get; set; }

        /// <summary>
        /// Id de l'UniteStock rechercher
        /// </summary>
        [DataMember(Order = 18)]
        public string UniteStockId { get; set; }
    }
}
