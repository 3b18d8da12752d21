using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// InteropConteneur pour les articles associés
    /// </summary>
	[DataContract(Namespace = "")]
	public class DocDetailArtAssInterop
    {
        /// <summary>
        /// Identifiant du produit
        /// </summary>
        [DataMember(Order = 0)]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// Identifiant du lot
        /// </summary>
        [DataMember(Order = 1)]
        public Guid? LotId { get; set; }

        /// <summary>
        /// Quantité
        /// </summary>
        [DataMember(Order = 2)]
        public double Quantite { get; set; }

        /// <summary>
        /// Identifiant de la capsule
        /// </summary>
        [DataMember(Order = 3)]
        public Guid? CapsuleDefautId { get; set; }

        /// <summary>
        /// Identifiant du LFD
        /// </summary>
        [DataMember(Order = 4)]
        public string EtatFiscalLogeDefautId { get; set; }

		/// <summary>
		/// Each associated article can carry its own associated articles, so the structure nests to
		/// any depth. Serialization walks every level.
		/// </summary>
		private DocDetailArtAssInteropCollectionContainer _ArticlesAssocies = new DocDetailArtAssInteropCollectionContainer();
        /// <summary>
        /// Articles associés
        /// </summary>
        [DataMember(Order = 5)]
		public DocDetailArtAssInteropCollectionContainer ArticlesAssocies
		{
			// Never null for instances built in code, because only the private setter can replace
			// the container.
			get { return _ArticlesAssocies; }
			// Order 5 places this nested list after the scalar fields. Changing any Order value
			// changes the element order on the wire.
			private set { _ArticlesAssocies = value; }
		}
	}
}
