using System;
using System.Collections.Generic;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Classe de transformation du fournisseur de donnees en MvtComptaMat.
	/// </summary>
	public class DeclaRepliVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
	{
		/// <summary>
		/// Alimente le fournisseur de donnees avec les données lues en BDD
		/// </summary>
		/// <param name="exoComptaSocieNegociant">Exercice des compta des société pour gérer la cloture de l'espèce dans la comptamat</param>
		/// <param name="ListProduitId">la liste des id produit</param>
		/// <param name="ListLotId">la liste des id lot</param>
		/// <param name="ListCondiId">la liste des id condi</param>
		/// <param name="listeEmbalId">renseigner la liste des embalages</param>
		/// <param name="DepotId">l'ensemble des id des depots</param>
		/// <param name="SocieteId">id Societe du Mouvement</param>
		/// <param name="DateMvt">Date du mouvement</param>
		/// <param name="produitEntrantId">id du produit principale en entree correspondant au sortant</param>
		/// <param name="produitSortantId">id du produit principale en sortie correspondant à l'entrant</param>
		/// <param name="PieceReference">reference de pièces, à utiliser à la place de celul en BDD</param>
		/// <param name="gestionErreur">Gestion des erreurs</param>
		/// <returns>le fournisseur de donnees rempli</returns>
		public FournisseurDeclaRepliMvtComptaMat AlimenterDeclaRepliFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> ListProduitId, List<Guid> ListLotId, List<Guid> ListCondiId, List<Guid> listeEmbalId, Guid DepotId, Guid SocieteId, DateTime DateMvt,
																						Guid produitEntrantId, Guid produitSortantId, string PieceReference,
																						BusinessResult gestionErreur)
		{
			// The provider is built first and filled in the steps below. It is returned even on
			// failure, so callers must check gestionErreur before using it.
			FournisseurDeclaRepliMvtComptaMat FournisseurDonnees = new FournisseurDeclaRepliMvtComptaMat();

			// Renseigner l'exercice de la compta mat pour la relation avec l'espèce
			FournisseurDonnees.ExoComptaSocieNegociant = exoComptaSocieNegociant;

			// Ajouter les données dans le fournisseur
			List<Guid> listDepotsId = new List<Guid>();
			// An empty depot id gives an empty depot list, while the raw DepotId is still passed
			// on separately.
			if (!GuidHelper.IsNullOrEmpty(DepotId))
			{
				listDepotsId.Add(DepotId);
			}

			//Charger les données imbriquées
			base.AlimenterFournisseurDonnees(FournisseurDonnees, ListProduitId, ListLotId, listDepotsId, DepotId, SocieteId, DateMvt, PieceReference, ListCondiId, null, null, null, null, gestionErreur);

			// The packaging ids are added to the list the caller passed in, and only if loading
			// succeeded. A product that was not loaded, or has no packaging, adds nothing.
			if (gestionErreur.IsSuccess)
			{
				//Renseigner les embalages liés aux produits
				Produit produit = FournisseurDonnees.ProduitUtilise(produitEntrantId);
				if (produit != null && !GuidHelper.IsNullOrEmpty(produit.EmballageId))
				{
					// IndexOf keeps the list free of duplicates when both products share the same
					// packaging.
					if (listeEmbalId.IndexOf(produit.EmballageId.Value) == -1)
					{
						listeEmbalId.Add(produit.EmballageId.Value);
					}
				}

				produit = FournisseurDonnees.ProduitUtilise(produitSortantId);
				if (produit != null && !GuidHelper.IsNullOrEmpty(produit.EmballageId))
				{
					if (listeEmbalId.IndexOf(produit.EmballageId.Value) == -1)
					{
						listeEmbalId.Add(produit.EmballageId.Value);
					}
				}
			}

			return FournisseurDonnees;
		}
	}
}
