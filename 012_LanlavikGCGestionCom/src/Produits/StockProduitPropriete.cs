using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	///  Paramètres de propriétés pour l'identification des stocks 
	/// </summary>
	[DataContract]
	public class StockProduitPropriete
	{
		/// <summary>
		/// Spécifie qu'il s'agit d'un vin alcoolisé
		/// </summary>
		[DataMember]
		public bool EstVinAlcool { get; set; }
		/// <summary>
		/// Spécifie si le millésime fait partie de l'identification du stock même
		/// </summary>
		[DataMember]
		public bool VinAlcMillesime { get; set; }
		/// <summary>
		/// Spécifie si la distinction de la cuvée fait partie de l'identification du stock même
		/// </summary>
		[DataMember]
		public bool VinAlcDistinctionCuvee { get; set; }
		/// <summary>
		/// Spécifie si le stock ne conserve pas plusieurs couleurs de produit issu du même produit générique (on ne conserve que la dernière couleur saisie)
		/// </summary>
		[DataMember]
		public bool ProduitEstVracVinAlc { get; set; }

		/// <summary>
		/// Spécifie qu'une dérive créée une nouvelle ligne de stock
		/// </summary>
		[DataMember]
		public bool EstRepliAvecProduitDerive { get; set; }

		/// <summary>
		/// Spécifie si une reintegration d'un produit prélevé en n'acquitte pas créée une nouvelle ligne de stock
		/// </summary>
		[DataMember]
		public bool EstReintegrationPreleveeEnAcquitte { get; set; }
	}
}
