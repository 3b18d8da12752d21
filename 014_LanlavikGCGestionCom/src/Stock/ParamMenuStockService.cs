using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;


namespace Lanlavik.GC.GestionCom.Stock
{
	public class ParamMenuStockService : ServiceModel.ServiceBase, IParamMenuStockService
	{
		/// <summary>
		/// Rechargement de ParamMenuStock
		/// </summary>
		/// <returns></returns>
		public BusinessResult<ParamMenuStock> ChargerParamMenuStock()
		{
			var resultat = new BusinessResult<ParamMenuStock>();

			using (var transaction = new GCDataAccessSession(resultat, typeof(ParamMenuStockService)))
			{
				var toCharge = DAL.ParamMenuStockDAL.ChargerParamMenuStock();
				resultat.Merge(toCharge);
				resultat.Value = toCharge.Value;

				//Ceci ne dois jamais arriver, normalement pour le premier chargement l'entreprise possède déjà les informations.
				//Mais dans le cas d'ajout de quelques champs avec valeurs par défaut cela prévoit le coup d'un éventuel mange paramètre.
				if (resultat.Value == null)
				{
					resultat.Value = ParamMenuStockRules.Initialiser(PreferenceMenuStockEnum.Complet);
				}

				if (resultat.IsSuccess)
					transaction.Complete();
			}

			return resultat;
		}

		/// <summary>
		/// Sauvegarde de ParamMenuStock
		/// </summary>
		/// <param name="paramMenuStock"></param>
		/// <returns></returns>
		public BusinessResult SauverParamMenuStock(ParamMenuStock paramMenuStock)
		{
			// Saving bypasses the session and goes straight to the DAL.
			return DAL.ParamMenuStockDAL.SauverParamMenuStock(paramMenuStock);
		}
	}

}
