using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Filtre des articles pour la GTCE personnalisé
	/// </summary>
	[DataContract]
	public class FiltrePersoTravauxArticle
	{
		/// <summary>
		/// Code de l'article
		/// </summary>
		[DataMember, Key]
		public string Code { get; set; }

		/// <summary>
		/// Libellé de l'article
		/// </summary>
		[DataMember]
		public string Libelle { get; set; }
	}
}
