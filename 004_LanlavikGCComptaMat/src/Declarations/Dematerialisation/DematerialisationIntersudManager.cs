using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Intersud;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	/// <summary>
	/// GESTION du fichier d'échange INTERSUD
	/// </summary>
	public class DematerialisationIntersudManager :
		DematerialisationActualysManager
	{
		#region PROPRIETES PUBLIQUE

		/// <summary>
		/// Retourne TRUE si l'on utilise les codes Interprofessions; sinon FALSE.
		/// Si false, on se sert de la nature fiscale
		/// </summary>
		public override bool EstGestionCodeInterpro
		{
			// Products are identified by interprofession code rather than by fiscal nature for
			// this portal.
			get { return true; }
		}

		#endregion

		#region METHODE REDEFINIE

		/// <summary>
		/// Donne la liste des codes balise Intersud.
		/// </summary>
		/// <param name="acquittes">Lot acquitté</param>
		/// <param name="suspendus">Lot suspendu</param>
		/// <param name="entree">True si on veut les lots d'entrée</param>
		/// <param name="sortie">True si on veut les lots de sortie</param>
		/// <returns>La liste des codes balise</returns>
		public override List<CodeBaliseEnum> DonnerListeCodeBalise(Boolean acquittes, Boolean suspendus, Boolean entree, Boolean sortie)
		{
			// The tags are added in a fixed order: entrée before sortie, suspended before
			// acquitted. With all four flags false the list is empty. A tag added here should also
			// be added to the matching Verifier* method, because those test membership on their
			// own and are not derived from this list.
			List<CodeBaliseEnum> retVal = new List<CodeBaliseEnum>();
			if (entree)
			{
				if (suspendus)
				{
					retVal.Add(CodeBaliseEnum.AV_OBLIG);
					retVal.Add(CodeBaliseEnum.AV_FINANCE);
					retVal.Add(CodeBaliseEnum.AV_LIVRAISON);
					retVal.Add(CodeBaliseEnum.AV_PROVENANCE);
					retVal.Add(CodeBaliseEnum.AV_VRAC);
					retVal.Add(CodeBaliseEnum.AV_CONTENANCE);
					retVal.Add(CodeBaliseEnum.AV_NOMBRE);
					retVal.Add(CodeBaliseEnum.AV_ANNEE);
					retVal.Add(CodeBaliseEnum.AV_IGP);
					retVal.Add(CodeBaliseEnum.AV_CENTILISATION);
					retVal.Add(CodeBaliseEnum.AV_COMPENSATION);
					retVal.Add(CodeBaliseEnum.AV_ARTICLE24);
					retVal.Add(CodeBaliseEnum.CAP_NEUTRE);
					retVal.Add(CodeBaliseEnum.AV_IDENTIFIE);
					retVal.Add(CodeBaliseEnum.AV_PRODMOYENNE);
				}
				if (acquittes)
				{
					retVal.Add(CodeBaliseEnum.AC_OBLIG);
					retVal.Add(CodeBaliseEnum.AC_PROVENANCE);
				}
			}
			if (sortie)
			{
				if (suspendus)
				{
					retVal.Add(CodeBaliseEnum.S_OBLIG);
					retVal.Add(CodeBaliseEnum.S_DESTINATION);
					retVal.Add(CodeBaliseEnum.S_DOM_LOIS);
					retVal.Add(CodeBaliseEnum.S_PAYS);
					retVal.Add(CodeBaliseEnum.S_LIVRAISON);
					retVal.Add(CodeBaliseEnum.S_PROVENANCE);
					retVal.Add(CodeBaliseEnum.S_VRAC);
					retVal.Add(CodeBaliseEnum.S_CONTENANCE);
					retVal.Add(CodeBaliseEnum.S_NOMBRE);
					retVal.Add(CodeBaliseEnum.S_COUPAGE);
					retVal.Add(CodeBaliseEnum.S_RECONSTITUE);
					retVal.Add(CodeBaliseEnum.S_CENTILISATION);
					retVal.Add(CodeBaliseEnum.S_COMPENSATION);
					retVal.Add(CodeBaliseEnum.S_FINANCE);
					retVal.Add(CodeBaliseEnum.S_PRIXUNIQUE);
					retVal.Add(CodeBaliseEnum.S_CAPPARTIEL);
					retVal.Add(CodeBaliseEnum.S_CONTRATACHAT);
					retVal.Add(CodeBaliseEnum.S_COMPTABLE);
					retVal.Add(CodeBaliseEnum.CAP_DESTRUIT);
					retVal.Add(CodeBaliseEnum.S_TVA);
					retVal.Add(CodeBaliseEnum.CAP_CONSOMME);
					retVal.Add(CodeBaliseEnum.CAP_MANQUANT);
					retVal.Add(CodeBaliseEnum.S_IDENTIFIE);
				}
				if (acquittes)
				{
					retVal.Add(CodeBaliseEnum.AC_DESTINATION);
					retVal.Add(CodeBaliseEnum.AC_FINANCE);
					retVal.Add(CodeBaliseEnum.AC_RESULTATANALYSE);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Retourne true si la balise fait partie des lots suspendus d'entrée.
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si la balise fait partie des lots suspendus d'entrée</returns>
		public override bool VerifierSuspendusEntrees(CodeBaliseEnum codeBalise)
		{
			// This must hold the same fifteen tags that DonnerListeCodeBalise adds for entrée and
			// suspended. The order differs from the list, but the set is the same.
			return (codeBalise == CodeBaliseEnum.AV_OBLIG ||
					codeBalise == CodeBaliseEnum.AV_FINANCE ||
					codeBalise == CodeBaliseEnum.AV_LIVRAISON ||
					codeBalise == CodeBaliseEnum.AV_PROVENANCE ||
					codeBalise == CodeBaliseEnum.AV_VRAC ||
					codeBalise == CodeBaliseEnum.AV_CONTENANCE ||
					codeBalise == CodeBaliseEnum.AV_NOMBRE ||
					codeBalise == CodeBaliseEnum.AV_ANNEE ||
					codeBalise == CodeBaliseEnum.AV_IGP ||
					codeBalise == CodeBaliseEnum.AV_CENTILISATION ||
					codeBalise == CodeBaliseEnum.AV_COMPENSATION ||
					codeBalise == CodeBaliseEnum.AV_PRODMOYENNE ||
					codeBalise == CodeBaliseEnum.CAP_NEUTRE ||
					codeBalise == CodeBaliseEnum.AV_IDENTIFIE ||
					codeBalise == CodeBaliseEnum.AV_ARTICLE24);
		}

		/// <summary>
		/// Retourne true si la balise fait partie des lots suspendus de sortie.
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si la balise fait partie des lots suspendus de sortie</returns>
		public override bool VerifierSuspendusSorties(CodeBaliseEnum codeBalise)
		{
			// This holds the same twenty-three tags as the sortie and suspended list,
			// CAP_DESTRUIT, CAP_CONSOMME and CAP_MANQUANT included. Keep the two in step.
			return (codeBalise == CodeBaliseEnum.S_OBLIG ||
					codeBalise == CodeBaliseEnum.S_DESTINATION ||
					codeBalise == CodeBaliseEnum.S_DOM_LOIS ||
					codeBalise == CodeBaliseEnum.S_FINANCE ||
					codeBalise == CodeBaliseEnum.S_LIVRAISON ||
					codeBalise == CodeBaliseEnum.S_PROVENANCE ||
					codeBalise == CodeBaliseEnum.S_VRAC ||
					codeBalise == CodeBaliseEnum.S_CONTENANCE ||
					codeBalise == CodeBaliseEnum.S_NOMBRE ||
					codeBalise == CodeBaliseEnum.S_COUPAGE ||
					codeBalise == CodeBaliseEnum.S_RECONSTITUE ||
					codeBalise == CodeBaliseEnum.S_CENTILISATION ||
					codeBalise == CodeBaliseEnum.S_COMPENSATION ||
					codeBalise == CodeBaliseEnum.S_PAYS ||
					codeBalise == CodeBaliseEnum.S_PRIXUNIQUE ||
					codeBalise == CodeBaliseEnum.S_CAPPARTIEL ||
					codeBalise == CodeBaliseEnum.S_COMPTABLE ||
					codeBalise == CodeBaliseEnum.S_TVA ||
					codeBalise == CodeBaliseEnum.CAP_CONSOMME ||
					codeBalise == CodeBaliseEnum.CAP_DESTRUIT ||
					codeBalise == CodeBaliseEnum.CAP_MANQUANT ||
					codeBalise == CodeBaliseEnum.S_IDENTIFIE ||
					codeBalise == CodeBaliseEnum.S_CONTRATACHAT);
		}

		/// <summary>
		/// Retourne true si la balise fait partie des lots acquittés d'entrée.
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si la balise fait partie des lots acquittés d'entrée</returns>
		public override bool VerifierAcquittesEntrees(CodeBaliseEnum codeBalise)
		{
			// Only two tags are acquitted entries. The neutral stock tag AC_NEUTRE is not part of
			// this set.
			return (codeBalise == CodeBaliseEnum.AC_OBLIG ||
					codeBalise == CodeBaliseEnum.AC_PROVENANCE);
		}

		/// <summary>
		/// Retourne true si la balise fait partie des lots acquittés de sortie.
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si la balise fait partie des lots acquittés de sortie</returns>
		public override bool VerifierAcquittesSorties(CodeBaliseEnum codeBalise)
		{
			// This matches the three tags added for sortie and acquitted. AC_RESULTATANALYSE is
			// also the non-suspended rounding exit tag, so those exits count as acquitted exits.
			return (codeBalise == CodeBaliseEnum.AC_DESTINATION ||
					codeBalise == CodeBaliseEnum.AC_FINANCE ||
					codeBalise == CodeBaliseEnum.AC_RESULTATANALYSE);
		}

		/// <summary>
		/// Donne le type de la DRM pour un lot acquitté.
		/// </summary>
		/// <returns>Le type de la DRM acquitté</returns>
		public override string DonnerTypeDRMAcquitte()
		{
			return DRMDematIntersudCst.TypeDRM.Acquitte;
		}

		/// <summary>
		/// Permet de donner la DRMDematVinAlcActualys pour un vin/alcool
		/// </summary>
		/// <param name="iteration">Itération balan</param>
		/// <param name="vinAlc">Le vin alc concernée</param>
		/// <param name="couleur">La couleur du vin alc</param>
		/// <param name="entrepotFiscal">L'entrepot fiscal concerné</param>
		/// <param name="rapportErreur">Le rapport d'erreur</param>
		/// <param name="fournisseurDonnees">Le fournisseur de données</param>
		/// <returns>le résultat avec info ou erreur + l'objet</returns>
		public override BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(DRMBalanceIterationBALAN iteration, VinAlc vinAlc, string couleur, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			// Only the wine, the colour, the report and the provider are passed on. The iteration
			// and the fiscal warehouse are ignored for Intersud.
			return DematerialisationIntersudRules.DonnerDRMDematVinAlcActualys(vinAlc, couleur, rapportErreur, fournisseurDonnees);
		}
        
		/// <summary>
		/// Donne la couleur de la capsule à transmettre
		/// </summary>
		/// <param name="iteration">Itération balan capsule</param>
		/// <returns>Retourne la couleur de la capsule demat</returns>
		public override string DonnerCouleurCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			return DematerialisationIntersudRules.DonnerCouleurCapsule(iteration);
		}

		/// <summary>
		/// Donne la categorie fiscale à transmettre
		/// </summary>
		/// <param name="iteration">Itération balan capsule</param>
		/// <returns>Retourne la categorie fiscale à transmettre</returns>
		public override string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			return DematerialisationIntersudRules.DonnerCategorieFiscaleCapsule(iteration);
		}

		/// <summary>
		/// Donne si la capsule est centilisée ou non
		/// </summary>
		/// <param name="iteration">Itération balan capsule</param>
		/// <returns>Retourne TRUE ou FALSE</returns>
		public override string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			return DematerialisationIntersudRules.DonnerCentilisationCapsule(iteration);
		}

		/// <summary>
		/// Donne le type de DRM d'acquisition des capsules à transmettre
		/// </summary>
		/// <param name="iteration">Itération balan capsule</param>
		/// <returns>Retourne le type de DRM</returns>
		public override string DonnerTypeDRMCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			// The base type is translated into the Intersud code. The comparison ignores case. A
			// base type outside the three known values gives String.Empty, and so does an empty
			// base type.
			string typeDRM = base.DonnerTypeDRMCapsule(iteration);
			if (String.Equals(typeDRM, DRMDematActualysCst.TypeDRM.Personnalisees, StringComparison.OrdinalIgnoreCase))
				return DRMDematIntersudCst.TypeDRM.Personnalisees;
			else if (String.Equals(typeDRM, DRMDematActualysCst.TypeDRM.BanaliseesAchat, StringComparison.OrdinalIgnoreCase))
				return DRMDematIntersudCst.TypeDRM.BanaliseesAchat;
			else if (String.Equals(typeDRM, DRMDematActualysCst.TypeDRM.BanaliseesAutres, StringComparison.OrdinalIgnoreCase))
				return DRMDematIntersudCst.TypeDRM.BanaliseesAutres;
			return String.Empty;
		}

		/// <summary>
		/// Controler la capsule (bloquant psuisque dans ce cas, on jette une exception et tout est annulé).
		/// Elle est notamment appelée lors de la génération du fichier d'échange.
		/// </summary>
		/// <param name="iteration">La capsule que l'on controle. </param>
		/// <param name="rapportErreur">Rapport d'erreur</param>
		/// <param name="dtFinDeclaration">La date de fin de déclaration</param>
		/// <param name="estControleParametres">Indique si l'on controle les paramètres</param>
		/// <returns>TRUE ou FALSE</returns>
		public override bool ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, bool estControleParametres)
		{
			// The base checks run first and their boolean result is dropped. Problems must
			// therefore reach the caller through rapportErreur or an exception, because this
			// override always returns true.
			base.ControlerCapsule(iteration, rapportErreur, dtFinDeclaration, estControleParametres);
			DematerialisationIntersudRules.ControlerCapsule(iteration, dtFinDeclaration, rapportErreur);
			return true;
		}

		/// <summary>
		/// Donne la certification du produit dérivé à transmettre
		/// </summary>
		/// <param name="produitDerive">Le produit dérivé concerné</param>
		/// <returns>La certification du produit dérivé</returns>
		public override string DonnerCertificationProduitDerive(string produitDerive)
		{
			// Certification, genre, lieu and cépage are always sent empty for by-products. Only
			// the appellation, the colour and the full label come from the Intersud rules.
			return string.Empty;
		}

		/// <summary>
		/// Donne le genre du produit dérivé à transmettre
		/// </summary>
		/// <param name="produitDerive">Le produit dérivé concerné</param>
		/// <returns>Le genre du produit dérivé</returns>
		public override string DonnerGenreProduitDerive(string produitDerive)
		{
			return string.Empty;
		}

		/// <summary>
		/// Donne l'appellation du produit dérivé à transmettre
		/// </summary>
		/// <param name="produitDerive">Le produit dérivé concerné</param>
		/// <returns>L'appellation du produit dérivé</returns>
		public override string DonnerAppellationProduitDerive(string produitDerive)
		{
			return DematerialisationIntersudRules.DonnerAppellationProduitDerive(produitDerive);
		}

		/// <summary>
		/// Donne le lieu du produit dérivé à transmettre
		/// </summary>
		/// <param name="produitDerive">Le produit dérivé concerné</param>
		/// <returns>Le lieu du produit dérivé</returns>
		public override string DonnerLieuProduitDerive(string produitDerive)
		{
			return string.Empty;
		}

		/// <summary>
		/// Donne la couleur du produit dérivé à transmettre
		/// </summary>
		/// <param name="produitDerive">Le produit dérivé concerné</param>
		/// <returns>La couleur du produit dérivé</returns>
		public override string DonnerCouleurProduitDerive(string produitDerive)
		{
			return DematerialisationIntersudRules.DonnerCouleurProduitDerive(produitDerive);
		}

		/// <summary>
		/// Donne le cépage du produit dérivé à transmettre
		/// </summary>
		/// <param name="produitDerive">Le produit dérivé concerné</param>
		/// <returns>Le cépage du produit dérivé</returns>
		public override string DonnerCepageProduitDerive(string produitDerive)
		{
			return string.Empty;
		}

		/// <summary>
		/// Donne le libellé complet du produit dérivé à transmettre
		/// </summary>
		/// <param name="produitDerive">Le produit dérivé concerné</param>
		/// <returns>Le libellé complet du produit dérivé</returns>
		public override string DonnerLibelleCompletProduitDerive(string produitDerive)
		{
			return DematerialisationIntersudRules.DonnerLibelleCompletProduitDerive(produitDerive);
		}

		/// <summary>
		/// Donne la categorie de mouvement de stock de début de mois
		/// </summary>
		/// <returns>La categorie de mouvement de début de mois</returns>
		public override string DonnerCategMouvementStockDebut()
		{
			// The opening stock and the closing stock share the same movement category.
			return DRMDematIntersudCst.CategorieMvt.Stocks;
		}

		/// <summary>
		/// Donne la categorie de mouvement de stock de fin de mois
		/// </summary>
		/// <returns>La categorie de mouvement de fin de mois</returns>
		public override string DonnerCategMouvementStockFin()
		{
			return DRMDematIntersudCst.CategorieMvt.Stocks;
		}

        /// <summary>
        /// Donne le type de mouvement d'un couple vin/Alcool
        /// </summary>
        /// <param name="iteration">Itération balan</param>
        /// <param name="estHorsInterpro">Est hors interprofession</param>
        /// <param name="entrFisc">Entrepot fiscal</param>
        /// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration, bool estHorsInterpro, EntrFisc entrFisc)
		{
		    // Only the iteration decides the type. estHorsInterpro and entrFisc have no effect for
		    // this portal.
		    return DematerialisationIntersudRules.DonnerTypeMouvementVinAlc(iteration); 
		}

		/// <summary>
		/// Donne le type de mouvement d'un produit dérivé
		/// </summary>
		/// <param name="iteration">Itération balan</param>
		/// <param name="estMvtRecolte">Est un mouvement de récolte ?</param>
		/// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, Boolean estMvtRecolte)
		{
			return DematerialisationIntersudRules.DonnerTypeMouvementProduitsDerives(iteration, estMvtRecolte);
		}

		/// <summary>
		/// Donne le type de mouvement d'une capsule pour une utilisation
		/// </summary>
		/// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementUtilisationCapsule()
		{
			//Pour Actualys, c'est l'utilisation comme pour Intersud
			return DRMDematActualysCst.TypeMouvement.UtilisationCapsules;
		}

		/// <summary>
		/// Donne le type de mouvement d'une capsule pour destruction
		/// </summary>
		/// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementDestructionCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.DestructionCapsules;
		}

		/// <summary>
		/// Donne le type de mouvement d'une capsule pour les manquants
		/// </summary>
		/// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementManquantCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.ManquantsCapsules;
		}

		/// <summary>
		/// Donne le type de mouvement d'entrée pour les écart d'arrondi
		/// </summary>
        /// <param name="detentionDroit">Détention en droit</param>
		/// <returns>Le type de mouvement d'entrée</returns>
		public override string DonnerTypeMouvementEntreeEcartArrondi(string detentionDroit)
		{
			// Rounding differences for suspended stock come in as Excedent. Any other detention,
			// including null or a code in a different case, falls back to Autres. The case check
			// ignores case.
			if (String.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
				return DRMDematIntersudCst.TypeMouvement.Excedent;
			return DRMDematActualysCst.TypeMouvement.Autres;
		}

		/// <summary>
		/// Donne le type de mouvement de sortie pour les écart d'arrondi
		/// </summary>
        /// <param name="detentionDroit">Détention en droit</param>
		/// <returns>Le type de mouvement de sortie</returns>
		public override string DonnerTypeMouvementSortieEcartArrondi(string detentionDroit)
		{
			// This mirrors the entry rule: suspended rounding losses go out as Pertes, and
			// everything else as Autres.
			if (String.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
				return DRMDematActualysCst.TypeMouvement.Pertes;
			return DRMDematActualysCst.TypeMouvement.Autres;
		}

		/// <summary>
		/// Donne le type de mouvement pour les stocks du début du mois pour les vin/alc
		/// </summary>
		/// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementStockDebutVinAlc()
		{
			return DRMDematActualysCst.TypeMouvement.TotalDebutMois;
		}

		/// <summary>
		/// Donne le type de mouvement pour les stocks du mois en cours pour les vin/alc
		/// </summary>
		/// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementStockFinVinAlc()
		{
			// For wine the closing stock uses Total, while capsules use TotalFinMois. Both
			// openings use TotalDebutMois.
			return DRMDematActualysCst.TypeMouvement.Total;
		}

		/// <summary>
		/// Donne le type de mouvement pour les stocks du début du mois pour les capsules
		/// </summary>
		/// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementStockDebutCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.TotalDebutMois;
		}

		/// <summary>
		/// Donne le type de mouvement pour les stocks du mois en cours pour les capsules
		/// </summary>
		/// <returns>Le type de mouvement</returns>
		public override string DonnerTypeMouvementStockFinCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.TotalFinMois;
		}

		/// <summary>
		/// Retourne true si le titre du mouvement est renseigné
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si le titre du mouvement est renseigné</returns>
		public override bool EstTitreMouvementRenseigne(CodeBaliseEnum codeBalise)
		{
			// Neither a movement title nor a purchase contract is ever sent for any tag.
			return false;
		}

		/// <summary>
		/// Retourne true si le Pays d'export est renseigné
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si le pays d'export est renseigné</returns>
		public override bool EstPaysExportRenseigne(CodeBaliseEnum codeBalise)
		{
			// Among all tags, only S_PAYS carries the export country.
			return codeBalise == CodeBaliseEnum.S_PAYS;
		}

		/// <summary>
		/// Retourne true si la compensation est renseignée
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si la compensation est renseignée</returns>
		public override bool EstCompensationRenseigne(CodeBaliseEnum codeBalise)
		{
			return codeBalise == CodeBaliseEnum.AV_COMPENSATION;
		}

		/// <summary>
		/// Retourne true si le contrat achat est renseigné
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si le contrat achat est renseigné</returns>
		public override bool EstContratAchatRenseigne(CodeBaliseEnum codeBalise)
		{
			return false;
		}

		/// <summary>
		/// Retourne true si les information nécessaires doivent être renseignées
		/// pour la ligne de complément de contrat
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si les informations sont nécessaires</returns>
		public override bool EstLigneComplementContratAchatNecessaire(CodeBaliseEnum codeBalise)
		{
			// The purchase contract complement line is needed only on the mandatory suspended
			// exit.
			return codeBalise == CodeBaliseEnum.S_OBLIG;
		}

		/// <summary>
		/// Retourne true si il faut renseigner les informations de l'entreprise ou du destinataire
		/// </summary>
		/// <param name="codeBalise">Code balise</param>
		/// <returns>true si il faut renseigner l'information</returns>
		public override bool EstInfosMvtBinaireARenseigner(CodeBaliseEnum codeBalise)
		{
			// Company or recipient information is required only for blending and reconstitution
			// exits.
			return codeBalise == CodeBaliseEnum.S_RECONSTITUE || codeBalise == CodeBaliseEnum.S_COUPAGE;
		}

		/// <summary>
		/// Donne la balise Intersud des produits en "Acheté non suspendu" capsule
		/// </summary>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseAchatCapsule()
		{
			// Purchased capsules are declared under the same tag as the mandatory suspended entry.
			return CodeBaliseEnum.AV_OBLIG;
		}

		/// <summary>
		/// Donne la balise Intersud des produits en "Retour" capsule
		/// </summary>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseRetourCapsule()
		{
			return CodeBaliseEnum.CAP_NEUTRE;
		}

		/// <summary>
		/// Donne la balise Intersud des produits en "Excédent" capsule
		/// </summary>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseExcedentCapsule()
		{
			return CodeBaliseEnum.AV_ARTICLE24;
		}

		/// <summary>
		/// Donne la balise Intersud des produits en "Destruction" capsule
		/// </summary>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseDestructionCapsule()
		{
			return CodeBaliseEnum.CAP_DESTRUIT;
		}

		/// <summary>
		/// Donne la balise Intersud des produits en "Utilisation" capsule
		/// </summary>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseUtilisationCapsule()
		{
			return CodeBaliseEnum.CAP_CONSOMME;
		}

		/// <summary>
		/// Donne la balise Intersud des produits en "Manquant" capsule
		/// </summary>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseManquantCapsule()
		{
			return CodeBaliseEnum.CAP_MANQUANT;
		}

		/// <summary>
		/// Donne la balise Intersud des produits en "Stock" vini
		/// </summary>
        /// <param name="detentionDroit">Détention en droit</param>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum? DonnerBaliseStock(string detentionDroit)
		{
			// Any detention other than Suspendu, including null, is coded as the acquitted neutral
			// tag. The nullable return type is never null here.
			if (String.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
				return CodeBaliseEnum.AV_NEUTRE;
			return CodeBaliseEnum.AC_NEUTRE;
		}

		/// <summary>
		/// Donne la balise Intersud des produits en "Stock" capsule
		/// </summary>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseStockCapsule()
		{
			return CodeBaliseEnum.CAP_COMPTABLE;
		}

		/// <summary>
		/// Donne la balise Intersud des produits pour les entrees d'écart d'arrondi
		/// </summary>
        /// <param name="detentionDroit">Détention en droit</param>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseEntreeEcartArrondi(string detentionDroit)
		{
			// The suspended branch uses AV_ARTICLE24, the same tag DonnerBaliseExcedentCapsule
			// returns, so capsule excess and wine rounding entries share one tag.
			if (String.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
				return CodeBaliseEnum.AV_ARTICLE24;
			return CodeBaliseEnum.AC_PROVENANCE;
		}

		/// <summary>
		/// Donne la balise Intersud des produits pour les sorties d'écart d'arrondi
		/// </summary>
        /// <param name="detentionDroit">Détention en droit</param>
		/// <returns>Le code balise</returns>
		public override CodeBaliseEnum DonnerBaliseSortieEcartArrondi(string detentionDroit)
		{
			// The suspended rounding exit goes under S_NOMBRE. Any other detention goes under
			// AC_RESULTATANALYSE. Both tags appear in the lists returned for sortie.
			if (String.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
				return CodeBaliseEnum.S_NOMBRE;
			return CodeBaliseEnum.AC_RESULTATANALYSE;
		}

		/// <summary>
		/// Retourne true si la présence du numéro de siret doit être présent
		/// </summary>
		public override bool EstPresentSiret
		{
			// Quantities are written with a dot as the decimal separator, and the SIRET must be
			// present.
			get { return true; }
		}

		/// <summary>
		/// Retourne true si la quantité à un séparateur point
		/// </summary>
		public override bool EstSeparateurQuantitePoint
		{
			get { return true; }
		}

		/// <summary>
		/// Retourne true si l'itération balan, doit être écarter du fichier de demat.
		/// </summary>
		/// <param name="iteration">Itération balan</param>
		/// <returns>true si l'itération balan, doit être écarter</returns>
		public override bool EstMouvementAEcarterFichierDemat(DRMBalanceIterationBALAN iteration)
		{
			// Throws when the iteration is null, so a missing iteration fails here and is never
			// treated as "keep". Any other iteration gets a true or false answer and is never left
			// undecided.
			if (iteration == null)
				throw new ArgumentNullException(nameof(iteration));
            
			//BT000386185500 : On exclut les mouvements t2016 ayant une origine inter établis, gardant tout de même les destinataires. Cependant les mouvements série intra-zone planeront sur t2017.
			//BT000418955200 : On Exclut les mouvements intra-établis depuis le t2016. On passe temporairement par des inter avec un fichier T2017 (dans le même esprit décrit dans le BT386).

			// Test d'orgine d'entrepot
			if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtInterEtablissementTaxeAvance), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtIntraEtablissementTaxeAvance), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtSerieIntraZone), StringComparison.OrdinalIgnoreCase))
			{
				if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortant), StringComparison.OrdinalIgnoreCase))
				{
					// Only a sortant movement of one of the three natures above is excluded, and
					// only when it carries a movement id. With a null or empty MvtComptaMatId it
					// stays in the file. The incoming side of the same natures is always kept.
					return !GuidHelper.IsNullOrEmpty(iteration.MvtComptaMatId);
				}
			}
			// Every other nature, and every entrant movement of the three natures, stays in the
			// exchange file.
			return false;
		}

		/// <summary>
		/// Retourne TRUE si le traitement est spécifique à Intersud.
		/// </summary>
		public override bool EstSpecifiqueIntersud
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Controle les information d'un vin/alc pour ControlerPourSpecificitePortail.
		/// </summary>
		/// <param name="vinAlc">Le vin /alc à controler</param>
		/// <returns>Le résultat de l'opération.</returns>
		public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(VinAlc vinAlc)
		{
			var retVal = new BusinessResult();


			// The error is raised only when both codes are blank or whitespace. One of the two is
			// enough to pass, so a wine with a CodeInterProf and no INAO code is accepted here.
			if (String.IsNullOrWhiteSpace(vinAlc.DematCodeINAO)
				 && String.IsNullOrWhiteSpace(vinAlc.CodeInterProf))
			{
				retVal.AddError(() => vinAlc.DematCodeINAO,
								BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire,
								BusinessErrorResComptaMat.VinAlc.CodeINAOObligatoire);
			}

			//NOTE: pour les valeurs à lister pour les libellés fiscaux, se référer au BT25305200
			if ((String.Equals(vinAlc.CodeInterProf, DRMDematIntersudCst.CodeInterprofession.AlcoolsInf18, StringComparison.OrdinalIgnoreCase) &&
					!String.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18)) ||
				(String.Equals(vinAlc.CodeInterProf, DRMDematIntersudCst.CodeInterprofession.AlcoolA40, StringComparison.OrdinalIgnoreCase) &&
					!String.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18)) ||
				(String.Equals(vinAlc.CodeInterProf, DRMDematIntersudCst.CodeInterprofession.VDL, StringComparison.OrdinalIgnoreCase) &&
					!String.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18)) ||
				(String.Equals(vinAlc.CodeInterProf, DRMDematIntersudCst.CodeInterprofession.VDL2, StringComparison.OrdinalIgnoreCase) &&
					!String.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18)))
			{
				retVal.AddError(() => vinAlc.CodeInterProf,
								BusinessErrorKindsComptaMat.VinAlc.AssociationImpossibleCodeInterproLibFiscal,
								BusinessErrorResComptaMat.VinAlc.AssociationImpossibleCodeInterproLibFiscal);
			}

			return retVal;
		}

		/// <summary>
		/// Vérifier le statut d'un entrepot fiscal
		/// </summary>
		/// <param name="entrFisc">Entrepot fiscal de l'établissement</param>
		/// <returns>Le resultat de l'operation</returns>
		public override BusinessResult ControlerStatutEntrepotFiscal(EntrFisc entrFisc)
		{
			Requires.NotNull(entrFisc, nameof(entrFisc));

			var retVal = new BusinessResult();

			//VERIFIER QUE LE DECLARANT N'EST PAS UN NEGOCIANT OU UN NEGOCIANT VINIFICATEUR
			if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negociant || entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.NegociantVinificateur)
			{
				// The error uses a resource key rather than a message object, so the text shown
				// comes from resource lookup.
				retVal.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible, "ComptaMat.Declarations.Erreur.DRMDematerialisee.InterdireDRMNegociantEtNegocVini");
			}

			return retVal;
		}

		#endregion

	}
}
