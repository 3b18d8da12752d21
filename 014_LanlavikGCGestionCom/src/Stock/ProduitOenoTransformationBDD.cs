using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class ProduitOenoTransformationBDD : MvtComptaMatTransformationBDD
	{

		/// <summary>
		/// Alimentation des données par requête,
		/// Dans le but de renvoyer des données réutilisables par des méthodes(ex: Complèter les données pour compta mat).
		/// </summary>		
		/// <param name="listProduitId"></param>	
		/// <param name="listLotId"></param>	
		/// <param name="listeDepotId"></param>		
		/// <param name="listeDepotSociete"></param>		
		/// <param name="pieceReference"></param>		
		/// <param name="listCondiId"></param>		
		/// <returns></returns>
		public BusinessResult<FournisseurProduitOenoMvtComptaMat> AlimenterMvtProduitOenoFournisseurDonnees(
			List<Guid> listProduitId,
			List<Guid> listLotId,
			List<Guid> listCondiId,
			List<Guid> listeDepotId,
			List<DepotSociete> listeDepotSociete,
			string pieceReference)
		{
			// The returned value starts as an empty provider, so callers get a non-null object to
			// fill even when the query fails.
			BusinessResult<FournisseurProduitOenoMvtComptaMat> retour = new BusinessResult<FournisseurProduitOenoMvtComptaMat>
			{
				Value = new FournisseurProduitOenoMvtComptaMat()
			};
			var gestionErreur = new BusinessResult();

			// The null arguments are slots this provider does not use; errors are collected in
			// gestionErreur and merged into the result rather than thrown.
			this.AlimenterFournisseurDonnees(retour.Value, listProduitId, listLotId, listeDepotId, listeDepotSociete, pieceReference, listCondiId, null, null, null, gestionErreur);

			retour.Merge(gestionErreur);
			return retour;
		}
	}
}
