using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// InteropConteneur pour une ligne de consigne
    /// </summary>
	[DataContract(Namespace="")]
	public class DocDetailConsigneInterop
	{
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember(Order = 0)]
		public Guid Id { get; set; }

        /// <summary>
        /// No de ligne
        /// </summary>
        [DataMember(Order = 1)]
        public int NrLigne { get; set; }

        /// <summary>
        /// Produit
        /// </summary>
        [DataMember(Order = 2)]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// Date de livraison
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime DtLivraison { get; set; }

        /// <summary>
        /// Identifiant du dépôt origine
        /// </summary>
        [DataMember(Order = 4)]
        public Guid DepotId { get; set; }

        /// <summary>
        /// Identifiant de l'emplacement origine
        /// </summary>
        [DataMember(Order = 5)]
        public Guid? EmplacementId { get; set; }

        /// <summary>
        /// Identifiant du dépôt cible
        /// </summary>
        [DataMember(Order = 6)]
        public Guid DepotDestinationId { get; set; }

        /// <summary>
        /// Identifiant de l'emplacement cible
        /// </summary>
        [DataMember(Order = 7)]
        public Guid? EmplacementDestinationId { get; set; }

        /// <summary>
        /// Quantité
        /// </summary>
        [DataMember(Order = 8)]
        public double Quantite { get; set; }

        /// <summary>
        /// Prix unitaire HT
        /// </summary>
        [DataMember(Order = 9)]
        public decimal PrixUnitaireHT { get; set; }

        /// <summary>
        /// No de document de l'origine
        /// </summary>
        [DataMember(Order = 10)]
        public string OriNrDoc { get; set; }

        /// <summary>
        /// Order values continue the 0 to 10 sequence. Renumbering reorders the serialized elements
        /// and breaks peers that expect this order.
        /// </summary>
        [DataMember(Order = 11)]
        public string OriTypDoc { get; set; }

        /// <summary>
        /// This, with OriNrDoc and OriTypDoc, identifies the origin line as plain values rather
        /// than an identifier.
        /// </summary>
        [DataMember(Order = 12)]
        public int OriNrLigne { get; set; }
	}
}
