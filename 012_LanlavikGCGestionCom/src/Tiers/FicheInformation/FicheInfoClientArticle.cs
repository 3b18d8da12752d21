using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Informations sur les articles des fiches client
	/// </summary>
	[DataContract]
	public class FicheInfoClientArticle
	{
		/// <summary>
		/// Le chiffre d'affaires HT du client
		/// </summary>
		[DataMember]
		public double ChiffreAffaireHT { get; set; }

		/// <summary>
		/// Le code de l'article
		/// </summary>
		[DataMember]
		public string CodeArticle { get; set; }

		/// <summary>
		/// L'identifiant de la FicheInfoClientArticle
		/// </summary>
		[DataMember, Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Le libellé court de l'article
		/// </summary>
		[DataMember]
		public string LibelleCourt { get; set; }

		/// <summary>
		/// La quantité vendue de l'article
		/// </summary>
		[DataMember]
		public int QuantiteVendu { get; set; }

		/// <summary>
		/// L'unité de stockage de l'article
		/// </summary>
		[DataMember]
		public string UniteStockage { get; set; }
	}
}
