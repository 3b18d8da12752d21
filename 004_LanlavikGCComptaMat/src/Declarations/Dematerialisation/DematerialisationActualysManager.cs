#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Alsace;
using Lanlavik.GC.ComptaMat.Parametre;
#endregion

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	#region Dematerialisation Demat
	/// <summary>
	/// classe de base pour les dematerialisation de type CSV
	/// </summary>
	#endregion
	public  abstract class DematerialisationActualysManager : DematerialisationCSVManager, IDematerialisationActualys
	{
		#region Abstract Methods for Publics
		/// <summary>
		/// Verifier suspendus entrees
		/// </summary>
		/// <param name="codeBalise">Code Balise</param>
		/// <returns> bool </returns>
		public abstract bool VerifierSuspendusEntrees(CodeBaliseEnum codeBalise);

		/// <summary>
		/// Verifier suspendus sorties
		/// </summary>
		/// <param name="codeBalise">Code Balise</param>
		/// <returns> bool </returns>
		public abstract bool VerifierSuspendusSorties(CodeBaliseEnum codeBalise);

		/// <summary>
		/// Verifier acquittes entrees
		/// </summary>
		/// <param name="codeBalise">Code Balise</param>
		/// <returns> bool </returns>
		public abstract bool VerifierAcquittesEntrees(CodeBaliseEnum codeBalise);

		/// <summary>
		/// Verifier acquittes sorties
		/// </summary>
		/// <param name="codeBalise">Code Balise</param>
		/// <returns> bool </returns>
		public abstract bool VerifierAcquittesSorties(CodeBaliseEnum codeBalise);

		/// <summary>
		/// Donner DRMDematVinAlcActualys
		/// </summary>
		/// <param name="iteration">Itération DRM BALAN</param>
		/// <param name="vinAlc"><see cref="VinAlc"/></param>
		/// <param name="couleur">couleur</param>
		/// <param name="entrepotFiscal"><see cref="EntrFisc"/></param>
		/// <param name="rapportErreur">Rapport d'erreurs de démat <see cref="RapportErreurDematerialisation"/></param>
		/// <param name="fournisseurDonnees"><see cref="IDematerialisationManagerDataProvider"/></param>
		/// <returns> BusinessResult DRMDematVinAlcActualys </returns>
		public abstract BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(DRMBalanceIterationBALAN iteration, VinAlc vinAlc, string couleur, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees);

		/// <summary>
		/// Donner certification produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Certification </returns>
		public abstract string DonnerCertificationProduitDerive(string produitDerive);

		/// <summary>
		/// Donner le Genre du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Genre </returns>
		public abstract string DonnerGenreProduitDerive(string produitDerive);

		/// <summary>
		/// Donner l'Appellation du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Appellation </returns>
		public abstract string DonnerAppellationProduitDerive(string produitDerive);

		/// <summary>
		/// Donner le Lieu du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Lieu </returns>
		public abstract string DonnerLieuProduitDerive(string produitDerive);

		/// <summary>
		/// Donner la Couleur du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Couleur </returns>
		public abstract string DonnerCouleurProduitDerive(string produitDerive);

		/// <summary>
		/// Donner le Cépage du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Cépage </returns>
		public abstract string DonnerCepageProduitDerive(string produitDerive);

		/// <summary>
		/// Donner le Libelle Complet du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Libelle Complet </returns>
		public abstract string DonnerLibelleCompletProduitDerive(string produitDerive);

		/// <summary>
		/// Donner la centilisation d'une capsule
		/// </summary>
		/// <param name="iteration">itération DRM BALAN d'une capsule</param>
		/// <returns> string centilisation </returns>
		public abstract string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration);

		/// <summary>
		/// Donner le Categorie Mouvement des Stock Début
		/// </summary>
		/// <returns> string Categorie Mouvement des Stock Début </returns>
		public abstract string DonnerCategMouvementStockDebut();

		/// <summary>
		/// Donner le Categorie Mouvement des Stock Fin
		/// </summary>
		/// <returns> string Categorie Mouvement des Stock Fin </returns>
		public abstract string DonnerCategMouvementStockFin();

		/// <summary>
		/// Donner le type de mouvement de Vin Alc
		/// </summary>
		/// <param name="iteration">Itération DRM BALAN d'un Vin Alc</param>
		/// <param name="estHorsInterpro">Booléen qui indique si l'itération est de la colonne 04 ou 05</param>
		/// <param name="entrFisc"><see cref="EntrFisc"/></param>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration, bool estHorsInterpro, EntrFisc entrFisc);

		/// <summary>
		/// Donner le type de mouvement du Produit Derive
		/// </summary>
		/// <param name="iteration">Itération DRM BALAN d'un produit derive</param>
		/// <param name="estMvtRecolte">Mouvement autre</param>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte);

		/// <summary>
		/// Donner le type de mouvement de l'utilisation des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementUtilisationCapsule();

		/// <summary>
		/// Donner le type de mouvement de la destruction des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementDestructionCapsule();

		/// <summary>
		/// Donner le type de mouvement du manquant des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementManquantCapsule();

		/// <summary>
		/// Donner le type de mouvement de l'Entree d'Ecart d'Arrondi
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementEntreeEcartArrondi(string detentionDroit);

		/// <summary>
		/// Donner le type de mouvement de la Sortie d'Ecart d'Arrondi
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementSortieEcartArrondi(string detentionDroit);

		/// <summary>
		/// Donner le type de mouvement du Stock Début d'un Vin Alc
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementStockDebutVinAlc();

		/// <summary>
		/// Donner le type de mouvement du Stock Fin d'un Vin Alc
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementStockFinVinAlc();

		/// <summary>
		/// Donner le type de mouvement du Stock Début des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementStockDebutCapsule();

		/// <summary>
		/// Donner le type de mouvement du Stock Fin des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public abstract string DonnerTypeMouvementStockFinCapsule();

		/// <summary>
		/// Donner si le Titre Mouvement doit être rempli
		/// </summary>
		/// <param name="codeBalise"><see cref="CodeBaliseEnum"/></param>
		/// <returns> booléen si renseigné </returns>
		public abstract bool EstTitreMouvementRenseigne(CodeBaliseEnum codeBalise);

		/// <summary>
		/// Controle si le pays export doit être rempli
		/// </summary>
		/// <param name="codeBalise"><see cref="CodeBaliseEnum"/></param>
		/// <returns> booléen si renseigné </returns>
		public abstract bool EstPaysExportRenseigne(CodeBaliseEnum codeBalise);

		/// <summary>
		/// Controle si la compensation doit être rempli
		/// </summary>
		/// <param name="codeBalise"><see cref="CodeBaliseEnum"/></param>
		/// <returns> booléen si renseigné </returns>
		public abstract bool EstCompensationRenseigne(CodeBaliseEnum codeBalise);

		/// <summary>
		/// Controle si le contrat d'achat doit être rempli
		/// </summary>
		/// <param name="codeBalise"><see cref="CodeBaliseEnum"/></param>
		/// <returns> booléen si renseigné </returns>
		public abstract bool EstContratAchatRenseigne(CodeBaliseEnum codeBalise);

		/// <summary>
		/// Donner la balise de l'Achat des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseAchatCapsule();

		/// <summary>
		/// Donner la balise du Retour des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseRetourCapsule();

		/// <summary>
		/// Donner la balise de l'Excedent des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseExcedentCapsule();

		/// <summary>
		/// Donner la balise de la Destruction des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseDestructionCapsule();

		/// <summary>
		/// Donner la balise du Manquant des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseManquantCapsule();

		/// <summary>
		/// Donner la balise de l'Utilisation des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseUtilisationCapsule();

		/// <summary>
		/// Donner la balise du Stock d'un Vin Alc
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum? DonnerBaliseStock(string detentionDroit);

		/// <summary>
		/// Donner la balise du Stock des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseStockCapsule();

		/// <summary>
		/// Donner la balise de l'Entree d'Ecart d'Arrondi
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseEntreeEcartArrondi(string detentionDroit);

		/// <summary>
		/// Donner la balise de la Sortie d'Ecart d'Arrondi
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> CodeBaliseEnum balise </returns>
		public abstract CodeBaliseEnum DonnerBaliseSortieEcartArrondi(string detentionDroit);

		#endregion

		#region Override des Abstract Methods for Internals
		/// <summary>
		/// Donner le Nombre de Décimales Volumes
		/// </summary>
		internal override int NbDecimalesVolumes { get { return 4; } }

		/// <summary>
		/// Donner le Nombre de Décimales Tav
		/// </summary>
		internal override int NbDecimalesTav { get { return 2; } }
		#endregion

		#region Override des Abstract Methods for Publics
		/// <summary>
		/// Est volume en Litre
		/// </summary>
		/// <returns> bool </returns>
		public override bool EstVolumeEnLitre { get { return false; } }

		/// <summary>
		/// Est Gestion Code INAO
		/// </summary>
		/// <returns> bool </returns>
		public override bool EstGestionCodeINAO { get { return true; } }

		/// <summary>
		/// Est Gestion Code Inter Pro
		/// </summary>
		/// <returns> bool </returns>
		public override bool EstGestionCodeInterpro { get { return false; } }
		#endregion

		#region Propriétés Virtuelles
		/// <summary>
		/// Indique s'il faut contrôler le Stock Negatif d'un lot manquant
		/// </summary>
		public virtual bool EstControleStockNegatifBloquant { get { return false; } }

		/// <summary>
		/// Indique si le siret doit être present ou non
		/// </summary>
		public virtual bool EstPresentSiret { get { return false; } }

		/// <summary>
		/// Indique si le séparateur pour les quantités est le point
		/// </summary>
		public virtual bool EstSeparateurQuantitePoint { get { return false; } }
		#endregion

		#region EstGereLibelleCiel
		/// <summary>
		/// Est gere libelle ciel
		/// </summary>
		/// <returns> bool </returns>
		public override bool EstGereLibelleCiel()
		{
			return false;
		}

		#endregion

		#region EstMouvementAEcarterFichierDemat
		/// <summary>
		/// Est mouvement a ecarter fichier demat
		/// </summary>
		/// <param name="iteration">mouvement<see cref="DRMBalanceIterationBALAN"/></param>
		/// <returns> bool </returns>
		public virtual bool EstMouvementAEcarterFichierDemat(DRMBalanceIterationBALAN iteration)
		{
			return false;
		}

		/// <summary>
		/// Indique si est specifique intersud
		/// </summary>
		public virtual bool EstSpecifiqueIntersud { get { return false; } }

		/// <summary>
		/// Indique si l'appellation du produit dérivé est obligatoire
		/// </summary>
		public virtual bool EstAppellationProduitDeriveObligatoire { get { return true; } }

		#endregion

		#region Overrides des méthodes
		#region Publics
		/// <summary>
		/// Retourne la liste avec les CodeBalise à afficher par un ordre trié 
		/// </summary>
		/// <param name="listeATrier">Liste des CodeBalises à trier pour affichage</param>
		/// <returns>Liste des CodeBalises triée</returns>
		public override List<string> TrierCodesBalise(List<CodeBaliseEnum> listeATrier)
		{
			// Each code goes into the first group whose check matches, in this order: suspended
			// inputs, suspended outputs, paid inputs, paid outputs. A code that matches none of
			// them is dropped from the display.
			Requires.NotNull(listeATrier, "listeATrier");
			// on creer les differentes listes
			var balisesAcquittesEntrees = new List<string>();
			var balisesSuspendusEntrees = new List<string>();
			var balisesAcquittesSorties = new List<string>();
			var balisesSuspendusSorties = new List<string>();
			foreach (var key in listeATrier)
			{
				// Balise Des Suspendus 

				// On regarde si c'est des balises suspendus d'entrées 
				if (VerifierSuspendusEntrees(key))
				{
					// Each list holds the resource label of the code, not the enum value, so the
					// returned list is ready to display.
					balisesSuspendusEntrees.Add(EnumHelper.GetResourceString(key));
				}

				// On regarde si c'est des balises suspendus de sorties
				else if (VerifierSuspendusSorties(key))
				{
					balisesSuspendusSorties.Add(EnumHelper.GetResourceString(key));
				}

				// Balise Des Acquittés 

				// On regarde si c'est des balises acquittés d'entrées 
				else if (VerifierAcquittesEntrees(key))
				{
					balisesAcquittesEntrees.Add(EnumHelper.GetResourceString(key));
				}

				// On regarde si c'est des balises acquittés de sorties
				else if (VerifierAcquittesSorties(key))
				{
					balisesAcquittesSorties.Add(EnumHelper.GetResourceString(key));
				}
			}

			// On tri les Balises : Entrées puis Sorties des Acquittées et suspendus

			return DematerialisationRules.CreerListeAAfficherCodeBalises(balisesAcquittesEntrees, balisesAcquittesSorties, balisesSuspendusEntrees, balisesSuspendusSorties);

		}

		/// <summary>
		/// Traitement le resultat pour la generation la DRM dematerialisee pour le vinAlc Actualys
		/// </summary>
		/// <param name="fournisseurDonnees">fournisseurDonnees</param>
		/// <param name="entrFiscId">Identifiant de l'entrepot fiscal</param>
		/// <param name="dtFinDeclaration">Date de fin de déclaration</param>
		/// <param name="iterationsBALAN">Liste iterations balan <see cref="DRMBalanceIterationBALAN"/></param>
		/// <param name="iterationsCAPSUDemat">Liste iterations capsudemat <see cref="DRMBalanceIterationCAPSUDemat"/></param>
		/// <param name="iterationsNAPUR">liste iterations NAPUR <see cref="DRMBalanceIterationNAPUR"/></param>
		/// <param name="iterationsTITREMVT">liste iterations titre mouvement <see cref="DRMListeTitreIterationTITREMVT"/></param>
		/// <param name="iterationCONTRAT">liste iterations contrat <see cref="DRMBalanceIterationCONTRAT"/></param>
		/// <param name="rapportErreur">Rapport d'erreur sur la dématérialisation</param>
		/// <param name="doitGenererFichier">Indique si la dématérialisation doit être réalisée (en deux temps le controle est fait sans la génération du fichier final de demat</param>
		/// <param name="estControleParametres"> Indique si c'est le controle ou la génération du fichier de démat au 01/10</param>
		/// <returns>BusinessResult de byte[] genere post traitement</returns>
		public override BusinessResult<byte[]> TraiterDRMDematerialisee(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId, DateTime dtFinDeclaration, List<DRMBalanceIterationBALAN> iterationsBALAN, List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat, List<DRMBalanceIterationNAPUR> iterationsNAPUR, List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT, List<DRMBalanceIterationCONTRAT> iterationCONTRAT, RapportErreurDematerialisation rapportErreur, bool doitGenererFichier, bool estControleParametres)
		{
			// Builds the dematerialised declaration in steps: load products, load the warehouse,
			// check its status, fill period, identification and lines, then write the CSV. Each
			// early return stops at the first failing load or check.
			Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
			// The error trace file is cleared only when the file is to be generated. A run that
			// only checks keeps the earlier trace.
			if (doitGenererFichier)
			{
				//On en profite pour vider le fichier d'erreur en début de génération ou de test de génération
				fournisseurDonnees.EffacerFichierTraceErreur();
			}
			var result = new BusinessResult<byte[]>();
			var dematAlsace = new DRMDematActualys();
			// on récupère la liste des vinAlc
			BusinessResult<IEnumerable<VinAlc>> vinAlcResult = fournisseurDonnees.DonnerListeVinAlc();
			result.Merge(vinAlcResult);

			// on quitte tout de suite si une erreur est dejà trouvée
			if (result.IsSuccess == false)
			{
				return result;
			}
			// récupère l'EntrFiscale actif
			BusinessResult<EntrFisc> entrFiscResult = fournisseurDonnees.DonnerEntrFisc(entrFiscId);
			result.Merge(entrFiscResult);
			if (result.IsSuccess == false)
			{
				return result;
			}
			// On controle le statut de l'entrepôt fiscal
			result.Merge(ControlerStatutEntrepotFiscal(entrFiscResult.Value));
			if (result.IsSuccess == false)
			{
				return result;
			}

			// The billing company is fetched only for portals that need the SIRET. A null company
			// leaves the warehouse's own Societe untouched.
			if (EstPresentSiret)
			{
				// récupère l'EntrepriseFacturante pour le SIRET
				BusinessResult<EntrepriseFacturante> entrepriseFacturanteResult = fournisseurDonnees.DonnerEntrepriseFacturante(entrFiscResult.Value.SocieteId); 
				result.Merge(entrepriseFacturanteResult);
				if (result.IsSuccess == false)
				{
					return result;
				}

				if (entrepriseFacturanteResult.Value != null)
				{
					// This replaces the Societe on the loaded warehouse object, so the
					// identification step that follows sees the billing company.
					entrFiscResult.Value.Societe = entrepriseFacturanteResult.Value;
				}
			}

			// on remplie la classe avec les données compilées dans l'itération de la DRM
			result.Merge(DematerialisationActualysRules.RenseignerPeriode(dematAlsace, dtFinDeclaration));

			// on renseigne l'identification de l'entrepôt fiscal
			result.Merge(DematerialisationActualysRules.RenseignerIdentificationEntrFisc(this, dematAlsace, entrFiscResult.Value, estControleParametres, EstPresentSiret));

			// on remplie les lignes de la DRM
			result.Merge(DematerialisationActualysRules.RenseignerLignes(this, fournisseurDonnees, dematAlsace, iterationsBALAN, iterationsCAPSUDemat, iterationsNAPUR, iterationsTITREMVT, vinAlcResult.Value.ToList(), rapportErreur, entrFiscResult.Value, dtFinDeclaration, NbDecimalesTav, NbDecimalesVolumes, estControleParametres, DictionnaireLibelleCielParMvtComptaDetailId));
			if (result.IsSuccess == false)
			{
				return result;
			}

			// When the file is not generated, Value stays null even on success. The call then
			// serves only to run the checks.
			if (doitGenererFichier)
			{
				// La dernière transformation avant la génération du fichier
				List<string[]> resultTransformer = DematerialisationActualysRules.TransformerEntiteDRMDematActualys(dematAlsace, entrFiscResult.Value, this);

				result.Value = CreerCsv(resultTransformer, DRMDematActualysCst.DonnerColonnesFichier());
			}

			// on renseigne le libellé ciel sur le contrat d'achat ! Doit s'effectuer en fin de traitement !
			RenseignerLibelleCielSurContratAchat(iterationCONTRAT);

			return result;
		}

		/// <summary>
		/// Controle les specificties portail sur un vinAlc
		/// </summary>
		/// <param name="vinAlc">VinAlc à contrôler (<see cref="VinAlc"/></param>
		/// <returns>Retourne un BusinessResult (si succès : 0 si échec : message d'erreur)</returns>
		public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(VinAlc vinAlc)
		{
			// An INAO code is required only when the product's fiscal label needs one. A blank or
			// whitespace-only code counts as missing.
			BusinessResult vinAlcResult = new BusinessResult();

			// On vérifie si le code INAO est Obligatoire
			if (string.IsNullOrWhiteSpace(vinAlc.DematCodeINAO) && DematerialisationActualysRules.EstCodeINAOObligatoire(vinAlc.DematLibelleFiscal))
			{
				vinAlcResult.AddError(() => vinAlc.DematCodeINAO, BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire, BusinessErrorResComptaMat.VinAlc.CodeINAOObligatoire);
			}

			return vinAlcResult;
		}

		/// <summary>
		/// Méthode pour renseigner le libellé ciel sur le Contrat d'Achat
		/// </summary>
		/// <param name="iterationCONTRAT">Liste des Contrat Achat <see cref="DRMBalanceIterationCONTRAT"/></param>
		public override void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> iterationCONTRAT)
		{
			DematerialisationRules.RenseignerLibelleCielSurContratAchat(iterationCONTRAT, DictionnaireLibelleCielParMvtComptaDetailId);
		}
		#endregion
		#region Virtuels
		/// <summary>
		/// Type written for paid declarations. Regional managers may override it with their own
		/// constant.
		/// </summary>
		public virtual string DonnerTypeDRMAcquitte()
		{
			return DRMDematActualysCst.TypeDRM.Acquitte;
		}

		/// <summary>
		/// Fournit la couleur d'une capsule
		/// </summary>
		/// <param name="iteration">DRMBalanceIterationCAPSUDemat <see cref="DRMBalanceIterationCAPSUDemat"/></param>
		/// <returns>la couleur</returns>
		public virtual string DonnerCouleurCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			return DematerialisationActualysRules.DonnerCouleurCapsule(iteration);
		}

		/// <summary>
		/// Fournit la Categorie Fiscale d'une capsule
		/// </summary>
		/// <param name="iteration">DRMBalanceIterationCAPSUDemat <see cref="DRMBalanceIterationCAPSUDemat"/></param>
		/// <returns>la Categorie Fiscale</returns>
		public virtual string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			return DematerialisationActualysRules.DonnerCategorieFiscaleCapsule(iteration);
		}

		/// <summary>
		/// Fournit le type DRM d'une capsule
		/// </summary>
		/// <param name="iteration">DRMBalanceIterationCAPSUDemat <see cref="DRMBalanceIterationCAPSUDemat"/></param>
		/// <returns>le type DRM</returns>
		public virtual string DonnerTypeDRMCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			return DematerialisationActualysRules.DonnerTypeDRMCapsule(iteration);
		}

		/// <summary>
		/// Contrôle une capsule
		/// </summary>
		/// <param name="iteration">DRMBalanceIterationCAPSUDemat <see cref="DRMBalanceIterationCAPSUDemat"/></param>
		/// <param name="rapportErreur">RapportErreurDematerialisation <see cref="RapportErreurDematerialisation"/></param>
		/// <param name="dtFinDeclaration">Date de fin de Declaration</param>
		/// <param name="estControleParametres">Indique si on calcul la DRMBALAN pour des controles ou la generation finale</param>
		public virtual bool ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, bool estControleParametres)
		{
			// Problems found here go into the error report, not the return value. The method
			// always returns true.
			DematerialisationActualysRules.ControlerCapsule(iteration, rapportErreur, estControleParametres);

			return true;
		}

		/// <summary>
		/// Donner le type de mouvement d'une capsule
		/// </summary>
		/// <param name="iteration">Itération DRM BALAN de la capsule</param>
		/// <returns> string type de mouvement </returns>
		public string DonnerTypeMouvementCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			return DematerialisationActualysRules.DonnerTypeMouvementCapsule(iteration, this);
		}

		/// <summary>
		/// Indique si les informations du mouvement sont à renseigner
		/// </summary>
		/// <param name="codeBalise"> Code Balise</param>
		/// <returns>bool si Balise binaire à faire</returns>
		public virtual bool EstInfosMvtBinaireARenseigner(CodeBaliseEnum codeBalise)
		{
			return false;
		}

		/// <summary>
		/// Indique si une ligne de Contrat d'Achat doit être ajouter suite à cette balise sortie
		/// </summary>
		/// <param name="codeBalise">CodeBalise de la balise de sortie</param>
		/// <returns><c>true</c> si une ligne "Contrat" doit être ajoutée;  sinon <c>false</c></returns>
		public virtual bool EstLigneComplementContratAchatNecessaire(CodeBaliseEnum codeBalise)
		{
			return false;
		}

		/// <summary>
		/// Indique si le mouvement doit remplir les champs destTitreMvt
		/// </summary>
		/// <param name="codeBalise">code balise enum</param>
		/// <returns><c>true</c> si c'est  remplie;  sinon <c>false</c></returns>
		public virtual bool EstInfosDestTitreMvtRenseigne(CodeBaliseEnum codeBalise)
		{
			return false;
		}

		/// <summary>
		/// Contrôle pour certaine régions qui ont un nrInterprofessionel obligatoire
		/// </summary>
		/// <param name="nrInterprof">nr inter prof</param>
		/// <returns>BusinessResult du contrôle</returns>
		public virtual BusinessResult ControlerNrInterprof(string nrInterprof)
		{
			// The default rule makes the interprofessional number mandatory. An empty value or one
			// made only of spaces adds a required-data error.
			BusinessResult businessResult = new BusinessResult();


			if (StringHelperGc.IsNullOrEmptyWithTrim(nrInterprof))
			{
				businessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, "ComptaMat.Parametre.SaisieControlesParamGenerauxRegionaux.NrIdInterProfObligatoire");
			}


			return businessResult;
		}

		/// <summary>
		/// Controle le statut d'un entrepot fiscal en gerant les cas particulier
		/// </summary>
		/// <param name="entrFisc">entrepot fiscal a controler</param>
		/// <returns>business result</returns>
		public override BusinessResult ControlerStatutEntrepotFiscal(EntrFisc entrFisc)
		{
			// Default status check shared by Actualys portals, using the trade rule for
			// warehouses.
			return DematerialisationActualysRules.ControlerStatutEntrepotFiscalNegoce(entrFisc);
		}
		#endregion
		#endregion
	}

}
