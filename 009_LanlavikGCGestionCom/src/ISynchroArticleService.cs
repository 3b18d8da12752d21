namespace Lanlavik.GC.GestionCom {
	using System;

	using Lanlavik.Data;
	using Lanlavik.GC.GestionCom.Produits;

	/// <summary>
	/// Interface déicée a la synchronisation des articles.
	/// </summary>
	public interface ISynchroArticleService {
		/// <summary>
		/// Synchronise le produit
		/// Met à jour l'article lié
		/// ou crée l'article et met à jour le produit
		/// Met aussi à jour toutes les infos liées à un produit : Lien Fournisseur,Client,.....
		/// </summary>
		/// <param name="produit">Le produit à synchroniser</param>
		/// <param name="gestionErreurs">Liste d'erreurs</param>
		void SauverProduit(ProduitBase produit, out BusinessResult gestionErreurs);
		/// <summary>
		/// Supprimer  l'article et le produit associé
		/// </summary>
		/// <param name="produitId">Le produit à supprimer</param>
		/// <param name="gestionErreurs">Liste d'erreurs</param>
		void SupprimerProduit(Guid produitId, out BusinessResult gestionErreurs);
	}
}
