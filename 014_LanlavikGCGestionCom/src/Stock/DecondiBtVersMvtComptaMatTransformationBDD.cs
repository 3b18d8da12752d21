using System;
using System.Collections.Generic;

using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Personnes;
using Lanlavik.GC.GestionCom.Personnes.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.ComptaMat.Comptabilite;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Comptabilite.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Classe de transformation du Déconditionnement en une écriture comptabilité matière (MvtComptaMat).
	/// </summary>
	public class DecondiBtVersMvtComptaMatTransformationBDD : Lanlavik.GC.GestionCom.Stock.MvtComptaMatTransformationBDD
	{
		/// <summary>
		/// Procédure commune aux changements de conditionnements et aux fractionnements
		/// pour alimenter les données du format <see cref="FournisseurDecondiBtMvtComptaMat" />.
		/// </summary>
		/// <param name="exoComptaSocieNegociant">Exercie Compta Mat de la société négociante à consulter</param>
		/// <param name="listProduitId">La liste des id produits à vérifier (produit de sortie, produit vrac et produit vrac utile fractionnement éventuel)</param>
		/// <param name="listLotId">La liste des id lots à vérifier (lot de sortie, lot vrac)</param>
		/// <param name="listCondiId">La liste des listCondiId à vérifier (condi de sortie, condi vrac)</param>
		/// <param name="listeEmbalId">La liste des listeEmbalId à vérifier (emballages eventuels des produits verac et de sortie et du contenant)</param>
		/// <param name="depotId">L'id du dépôt</param>
		/// <param name="societeId">L'id de la société</param>
		/// <param name="dateMvt">La date du mouvement</param>
		/// <param name="pieceReference">La référence de la pièce associée au mouvement</param>
		/// <param name="produitVracId">Id du produit vrac</param>
		/// <returns>Renvoie le <see cref="FournisseurDecondiBtMvtComptaMat">fournisseurDonnée</see></returns>
		public BusinessResult<FournisseurDecondiBtMvtComptaMat> AlimenterDecondiBtFournisseurDonnees(Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, List<Guid> listProduitId, List<Guid> listLotId, List<Guid> listCondiId, List<Guid> listeEmbalId, Guid depotId, Guid societeId, DateTime dateMvt, string pieceReference, Guid produitVracId)
		{
			// Failures are collected in the result rather than thrown, so callers must check
			// IsSuccess before reading Value; Value is never null on return.
			BusinessResult<FournisseurDecondiBtMvtComptaMat> resultat = new BusinessResult<FournisseurDecondiBtMvtComptaMat>()
			{
				Value = new FournisseurDecondiBtMvtComptaMat()
			};
			resultat.Value.ExoComptaSocieNegociant = exoComptaSocieNegociant;

			// An empty depot id gives an empty depot list instead of a list holding Guid.Empty, so
			// the base load is not filtered on an empty depot.
			List<Guid> listDepotId = new List<Guid>();
			if (!GuidHelper.IsNullOrEmpty(depotId))
			{
				listDepotId.Add(depotId);
			}

			BusinessResult gestionErreur = new BusinessResult();
			// Capsules and the other optional lists are passed as null here, unlike the tasting
			// transformation, which passes its capsule list.
			this.AlimenterFournisseurDonnees(resultat.Value, listProduitId
											 , listLotId
											 , listDepotId
											 , depotId
											 , societeId
											 , dateMvt
											 , pieceReference
											 , listCondiId
											 , null
											 , null
											 , null
											 , null
											 , gestionErreur);
			resultat.Merge(gestionErreur);
			if (resultat.IsSuccess)
			{
				// The bulk product may not be among the loaded products; every step below is
				// skipped when it is null.
				Produit leProduitVrac = resultat.Value.ProduitUtilise(produitVracId);
				if (leProduitVrac != null
					&& !string.Equals(leProduitVrac.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
				{
					// Assumes a non-bulk wine product always has CondiProduitId; a null value
					// would throw InvalidOperationException here.
					Conditionnement leCondiVrac = resultat.Value.CondiUtilise(leProduitVrac.CondiProduitId.Value);
					if (leCondiVrac == null)
					{
						//appelle de la BDD, car Condi non chargé
						leCondiVrac = ProduitDAL.ChargerConditionnementParId(leProduitVrac.CondiProduitId.Value, gestionErreur);
						// gestionErreur was already merged once, so merging it again repeats any
						// earlier messages in resultat.
						resultat.Merge(gestionErreur);
						if (resultat.IsSuccess && leCondiVrac != null)
						{
							// Dictionary.Add throws on a duplicate key; it is reached only when
							// CondiUtilise found no packaging with this id.
							resultat.Value.DicoConditionnement.Add(leCondiVrac.Id, leCondiVrac);
						}
					}
				}

				

				// Si le produit vrac de départ a un emballage
				if (leProduitVrac != null && !GuidHelper.IsNullOrEmpty(leProduitVrac.EmballageId))
				{
					// listeEmbalId is needed only when the bulk product has packaging; a null list
					// is accepted otherwise.
					Requires.NotNull(listeEmbalId, "listeEmbalId");
					// Et si sont emballage n'est pas déjà dans la liste, on l'ajoute
					if (listeEmbalId.IndexOf(leProduitVrac.EmballageId.Value) == -1)
					{
						// Mutates the caller's list, so the caller sees the added packaging id
						// after the call.
						listeEmbalId.Add(leProduitVrac.EmballageId.Value);
					}
				}
			}
			return resultat;
		}
	}
}
