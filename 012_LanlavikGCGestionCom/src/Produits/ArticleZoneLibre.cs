using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Entité des zones libres d'articles
	/// </summary>
	[DataContract]
	public class ArticleZoneLibre
	{
		/// <summary>
		/// Identifiant de la zone libre
		/// </summary>
		[DataMember, Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Libellé de la zone libre
		/// </summary>
		[DataMember]
		public string Libelle { get; set; }

		/// <summary>
		/// Ordre de la zone libre
		/// </summary>
		[DataMember]
		public int Ordre { get; set; }

		/// <summary>
		/// Type de la zone libre
		/// </summary>
		[DataMember]
		public TypeZoneLibreArticleEnum TypeZoneLibre { get; set; }
	}
}
