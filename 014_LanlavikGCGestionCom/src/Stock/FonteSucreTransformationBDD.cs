using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class FonteSucreTransformationBDD : MvtComptaMatTransformationBDD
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
		/// <param name="listeCondiId"></param>		
		/// <param name="listeContenantId"></param>		
		/// <returns></returns>
		public BusinessResult<FournisseurFonteSucreMvtComptaMat> AlimenterFonteSucreFournisseurDonnees(
			List<Guid> listProduitId,
			List<Guid> listLotId,
			List<Guid> listeDepotId,
			List<DepotSociete> listeDepotSociete,
			string pieceReference,
            List<Guid> listeCondiId,
			List<Guid> listeContenantId)
		{
			// The provider is created up front so callers always receive an object, even when
			// loading reports errors.
			BusinessResult<FournisseurFonteSucreMvtComptaMat> retour = new BusinessResult<FournisseurFonteSucreMvtComptaMat>
            {
                Value = new FournisseurFonteSucreMvtComptaMat()
            };
			var gestionErreur = new BusinessResult();

            // Unlike the product variant, container ids are passed here so container data is
            // loaded too.
            this.AlimenterFournisseurDonnees(retour.Value, listProduitId, listLotId, listeDepotId, listeDepotSociete, pieceReference, listeCondiId, null, null, listeContenantId, gestionErreur);

			retour.Merge(gestionErreur);
			return retour;
		}
	}
}
