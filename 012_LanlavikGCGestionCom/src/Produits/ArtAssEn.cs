using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Entité CX_Art_Ass_En
	/// </summary>
	[DataContract(Namespace = "")]
	public class ArtAssEn
	{
		/// <summary>
		/// Id de la ligne d'article associé
		/// </summary>
		[DataMember(Order = 0)]
		public Guid ArtAssEnId { get; set; }

		/// <summary>
		/// La priorité de l'article associé
		/// </summary>
		[DataMember(Order = 1)]
		public int Nr { get; set; }

		/// <summary>
		/// Identifiant du produit de l'article associé
		/// </summary>
		[DataMember(Order = 2)]
		public Guid ProduitId { get; set; }

		/// <summary>
		/// Identifiant du client de l'article associé
		/// </summary>
		[DataMember(Order = 3)]
		public Guid ClientId { get; set; }

		/// <summary>
		/// Libellé de l'article associé
		/// </summary>
		[DataMember(Order = 4)]
		public string Libelle { get; set; }

		/// <summary>
        /// Collection d'objet ArticleAssocieCollectionContainer
        /// </summary>
		[DataMember(Order = 5)]
		public ArticleAssocieCollectionContainer ArticleAssocieCollection
        {
            // The private setter lets the serializer assign the container. Callers work on the
            // container they get back.
            get { return _articleAssocieCollection; }
            private set { _articleAssocieCollection = value; }
        }
        /// <summary>
        /// Starts as an empty container for new instances. Order 5 keeps it as the last element in
        /// the XML.
        /// </summary>
        private ArticleAssocieCollectionContainer _articleAssocieCollection = new ArticleAssocieCollectionContainer();

    }
}
