#region Using directives

using System;

using Lanlavik.Data;

using Lanlavik.ServiceModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.GestionCom.Stock;



#endregion

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>Service de gestion des entités Produit Additionnel du module Cuverie des Services.
	/// </summary>
	public class ProduitAdditionnelService : Lanlavik.ServiceModel.ServiceBase, IProduitAdditionnelService
	{
		/// <summary>Persiste le produit additionnel de cuverie passé en paramètre.</summary>
		/// <param name="produitAdditionnel">Produit additionnel à sauvegarder.</param>
		public BusinessResult SauverProduitAdditionnel(PdtAdditionnel produitAdditionnel)
		{
			BusinessResult brT = new BusinessResult();
			// Chargement du stock
			BusinessResult<Nullable<double>> resultatStockProduit = SharedServiceProviderHelper<IStockService>.Instance.ControleStockAZeroPourProduit(produitAdditionnel.Id);
			brT.Merge(resultatStockProduit);

			if (resultatStockProduit.IsSuccess)
			{
				if (resultatStockProduit.Value.HasValue)
				{
					// Chargement du produit additionnel avant modification
					BusinessResult<PdtAdditionnel> resultProduitAdd = Lanlavik.GC.Cuverie.Parametres.DAL.ProduitAdditionnelDAL.ChargerProduitAdditionnelParId(produitAdditionnel.Id);
					brT.Merge(resultProduitAdd);
					if (!brT.IsSuccess)
					{
						return brT;
					}
					// controle sur produit existant dans le stock
					BusinessResult br = ProduitAdditionnelRules.ControlerProduitAvecNotionStock(resultProduitAdd.Value, produitAdditionnel, resultatStockProduit.Value);
					brT.Merge(br);
					if (!brT.IsSuccess)
					{
						return brT;
					}
				}
			}
			// Controles
			// Résultat de sauvegarde en fonction des controles produits
			if (resultatStockProduit.IsSuccess)
			{
				brT.Merge(Lanlavik.GC.Cuverie.Parametres.DAL.ProduitAdditionnelDAL.SauverProduitAdditionnel(produitAdditionnel));
			}
			return brT;
		}

		/// <summary>Charge un élément spécifique <see cref="PdtAdditionnel"/> par son Identifiant.
		/// </summary>
		/// <param name="produitAdditionnelId">Identifiant du produit additionnel.</param>
		public BusinessResult<PdtAdditionnel> ChargerProduitAdditionnelParId(Guid produitAdditionnelId)
		{
			return Lanlavik.GC.Cuverie.Parametres.DAL.ProduitAdditionnelDAL.ChargerProduitAdditionnelParId(produitAdditionnelId);
		}

		/// <summary>Récupère la liste des produits additionnels en fonction d'un filtre.</summary>
		/// <param name="filtre">Les paramètres permettant de filtrer la recherche.</param>
		/// <returns>Les produits respectant les différents filtres.</returns>
		public BusinessResult<System.Collections.Generic.List<PdtAdditionnel>> ChargerProduitsAdditionnelsListeSelonFiltre(PdtAdditionnelLookupFilter filtre)
		{
			return Lanlavik.GC.Cuverie.Parametres.DAL.ProduitAdditionnelDAL.ChargerProduitAdditionnelListeSelonFiltre(filtre);
		}

	}

}
