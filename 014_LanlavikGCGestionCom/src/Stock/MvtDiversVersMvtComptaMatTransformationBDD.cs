/*
 * Builds the data provider for a miscellaneous stock movement. It stores the accounting exercise
 * and, when a title-type id is given, looks up that title's label. It then passes the product,
 * lot, packaging, depot, capsule ids and the piece reference to the inherited
 * AlimenterFournisseurDonnees to fill the rest. Errors from the title lookup are merged into the
 * caller's result but do not stop the build.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class MvtDiversVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
	{
		public FournisseurMvtDiversMvt AlimenterMvtDiversFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, System.Collections.Generic.List<System.Guid> listProduitId, List<Guid> listLotId, System.Collections.Generic.List<System.Guid> listCondiId, System.Collections.Generic.List<Guid> listeDepotId, List<DepotSociete> listeDepotSociete, string pieceReference, string typeTitreMvtId, List<Guid> listeCapsuleId, Lanlavik.Data.BusinessResult gestionErreur)
		{
			var fournisseurDonnees = new FournisseurMvtDiversMvt();
			fournisseurDonnees.ExoComptaSocieNegociant = exoComptaSocieNegociant;

			// récupération du libelle du titre du mouvement en fonction de son Id
			if (!String.IsNullOrEmpty(typeTitreMvtId))
			{
				var titreMouvementService = new TitreMouvementService();
				Lanlavik.Data.BusinessResult titreMvtBr;
				var listeTitreMvt = titreMouvementService.ChargerListeTypeTitreMvt(out titreMvtBr);
				gestionErreur.Merge(titreMvtBr);
				// The label is set only when the load succeeded and an entry's id matches exactly
				// (ordinal, case-sensitive); otherwise LibelleTitreMvt stays unset.
				if (titreMvtBr.IsSuccess && listeTitreMvt != null && listeTitreMvt.Find(t => string.Equals(t.Id, typeTitreMvtId, StringComparison.Ordinal)) != null)
				{
					fournisseurDonnees.LibelleTitreMvt = listeTitreMvt.Find(t => string.Equals(t.Id, typeTitreMvtId, StringComparison.Ordinal)).Libelle;
				}
			}

			// The last two arguments are passed as null.
			AlimenterFournisseurDonnees(fournisseurDonnees, listProduitId, listLotId, listeDepotId, listeDepotSociete, pieceReference, listCondiId, listeCapsuleId, null, null, gestionErreur);

			return fournisseurDonnees;
		}
	}
}
