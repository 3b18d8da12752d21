using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Info du détail d'un colisage
    /// </summary>
	public class ColisageDetailInteropCollection : List<ColisageDetailInterop> { }

    /// <summary>
    /// Collection des détails d'un colisage
    /// </summary>
    public class ColisageDetailInteropCollectionContainer
	{
        /// <summary>
        /// There is no setter, so this instance is the only one. XmlSerializer fills a get-only
        /// collection by adding to the existing list, which is why it must be created here.
        /// </summary>
        private ColisageDetailInteropCollection _items = new ColisageDetailInteropCollection();
        /// <summary>
        /// Collection
        /// </summary>
        public ColisageDetailInteropCollection Items
        {
            // Read-only reference: callers change the contents, never the list itself.
            get { return _items; }
        }
	}

    /// <summary>
    /// Info du détail d'un colisage
    /// </summary>
    public class ColisageDetailInterop
    {
        /// <summary>
        /// Identifiant (Uniqueidentifier)
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de la ligne du document (Uniqueidentifier)
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid? DocDetailId { get; set; }

        /// <summary>
        /// Identifiant du produit (Uniqueidentifier)
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid? ProduitId { get; set; }

        /// <summary>
        /// Identifiant du lot (Uniqueidentifier)
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid? LotId { get; set; }

        /// <summary>
        /// Quantité de l'article dans un colis
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public double QtParColis { get; set; }

        /// <summary>
        /// Pour permettre de calculer le poids exact du colis à la création de l'expédition, il est nécessaire de faire remonter la quantité ÉQ.75
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public decimal? QuantiteEq75 { get; set; }
    }
}
