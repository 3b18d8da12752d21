using System;

using Lanlavik.Data;

using Lanlavik.ServiceModel;

using Lanlavik.GC.Common.Services;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Parametres
{

	/// <summary>Service de gestion des entités Produit d'entretien du module Cuverie des Services.
	/// </summary>
	public class ProduitEntretienService : Lanlavik.ServiceModel.ServiceBase, IProduitEntretienService
	{
		/// <summary>Persiste le produit d'entretien passé en paramètre.</summary>
		/// <param name="produitEntretien">Produit d'entretien de cuverie à sauvegarder.</param>
		public BusinessResult SauverProduitEntretien(ProduitEntretien produitEntretien)
		{
			BusinessResult br = new BusinessResult();
			// Chargement du stock
			BusinessResult<Nullable<double>> resultatStockProduit = SharedServiceProviderHelper<IStockService>.Instance.ControleStockAZeroPourProduit(produitEntretien.Id);
			br.Merge(resultatStockProduit);

			// Controles
			if (resultatStockProduit.IsSuccess)
			{
				if (resultatStockProduit.Value.HasValue)
				{
					// Only the new product and the stock figure are checked here; the stored
					// version is not reloaded.
					BusinessResult brT = ProduitEntretienRules.ControlerProduitReference(produitEntretien, resultatStockProduit.Value);
					br.Merge(brT);
					if (!br.IsSuccess)
					{
						return br;
					}
				}
			}
			// Unlike additives, the save runs even when the stock query failed; its errors still
			// appear in the merged result.
			br.Merge(Lanlavik.GC.Cuverie.Parametres.DAL.ProduitEntretienDAL.SauverProduitEntretien(produitEntretien));
			return br;
		}

		/// <summary>Charge un élément spécifique <see cref="ProduitEntretien"/> par son Identifiant.
		/// </summary>
		/// <param name="produitEntretienId">Identifiant du produit d'entretien.</param>
		public BusinessResult<ProduitEntretien> ChargerProduitEntretienParId(Guid produitEntretienId)
		{
			return Lanlavik.GC.Cuverie.Parametres.DAL.ProduitEntretienDAL.ChargerProduitEntretienParId(produitEntretienId);
		}

		/// <summary>Charge la liste des produits d'entretien.
		/// </summary>
		public BusinessResult<System.Collections.Generic.List<ProduitEntretien>> ChargerProduitsEntretiens()
		{
			// A null filter loads every maintenance product.
			return ChargerProduitEntretienListeSelonFiltre(null);

		}

		/// <summary>
		/// Récupère une liste de produits d'entretien selon un filtre
		/// </summary>
		/// <param name="filtre">Filtre utilisé dans la recherche</param>
		/// <returns>Une liste de produits d'entretien</returns>
		public BusinessResult<System.Collections.Generic.List<ProduitEntretien>> ChargerProduitEntretienListeSelonFiltre(ProduitEntretienLookupFilter filtre)
		{
			return Lanlavik.GC.Cuverie.Parametres.DAL.ProduitEntretienDAL.ChargerProduitEntretienListeSelonFiltre(filtre);
		}

	}

}
