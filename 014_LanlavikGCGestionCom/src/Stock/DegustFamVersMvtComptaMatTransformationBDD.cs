using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik;

using Lanlavik.GC.Common;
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
	/// Classe de transformation de la dégustation consommation Fam en une écriture comptabilité matière (MvtComptaMat).
	/// </summary>
	public class DegustFamVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
	{
		/// <summary>
		/// Procédure commune pour alimenter les données du format <see cref="FournisseurDegustFamMvtComptaMat" />.
		/// </summary>
		/// <param name="ListProduitId">La liste des id produits à vérifier (produit de sortie, produit vrac et produit vrac utile fractionnement éventuel)</param>
		/// <param name="ListLotId">La liste des id lots à vérifier (lot de sortie, lot vrac)</param>
		/// <param name="DepotId">L'id du dépôt</param>
		/// <param name="SocieteId">L'id de la société</param>
		/// <param name="DateMvt">La date du mouvement</param>
		/// <param name="PieceReference">La référence de la pièce associée au mouvement</param>
		/// <param name="ListeCondiId">La liste des listCondiId à vérifier (condi de sortie, condi vrac)</param>
		/// <param name="ListeCapsuId">La liste des listCapsuId à vérifier </param>
		/// <param name="gestionErreur">La gestion des erreurs</param>
		/// <param name="exoComptaSocieNegociant">L'exo compta materielle du mouvement</param>
		/// <returns>Le fournisseur de données alimenté.</returns>
		public FournisseurDegustFamMvtComptaMat AlimenterDegustFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> ListProduitId, List<Guid> ListLotId, Guid DepotId, 
			Guid SocieteId, DateTime DateMvt,
			string PieceReference, List<Guid> ListeCondiId, List<Guid> ListeCapsuId, BusinessResult gestionErreur)
		{

			// Unlike the unbottling variant, this returns the provider directly and reports errors
			// only through gestionErreur.
			FournisseurDegustFamMvtComptaMat resultat = new FournisseurDegustFamMvtComptaMat();			
			resultat.ExoComptaSocieNegociant = exoComptaSocieNegociant;

			List<Guid> listDepotId = new List<Guid>();
			// An empty depot gives an empty depot list, so no filter is built on Guid.Empty.
			if (!GuidHelper.IsNullOrEmpty(DepotId))
			{
				listDepotId.Add(DepotId);
			}

			// The capsule list is passed in the same position where the unbottling variant passes
			// null, so capsules are loaded only for tastings.
			this.AlimenterFournisseurDonnees(resultat, ListProduitId
			                                 , ListLotId
			                                 , listDepotId
			                                 , DepotId
			                                 , SocieteId
			                                 , DateMvt
			                                 , PieceReference
												, ListeCondiId
												, ListeCapsuId
												, null
												, null
											    , null
			                                 , gestionErreur);


			return resultat;
		}

	}
}
