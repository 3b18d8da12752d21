#region using directives

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Alsace;
using Lanlavik.GC.ComptaMat.Parametre;

#endregion

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	/// <summary>
	/// Alsace portal variant of the Actualys CSV declaration: it fixes the movement codes, capsule
	/// codes and movement types used by this region.
	/// </summary>
	public class DematerialisationAlsaceManager : DematerialisationActualysManager
	{
		#region Publics
		/// <summary>
		/// Returns the codes allowed for the chosen duty status and direction. Suspended codes come
		/// before paid codes, and inputs before outputs. If every flag is false the list is empty.
		/// </summary>
		public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
		{
			List<CodeBaliseEnum> resultat = new List<CodeBaliseEnum>();

			if (suspendus)
			{
				if (entree)
				{
					// These lists must stay in step with the Verifier methods below. A code listed
					// here but not recognised there is dropped when the codes are sorted for
					// display.
					resultat.AddRange(new List<CodeBaliseEnum>() { 
					CodeBaliseEnum.EvaporationPertede, 
					CodeBaliseEnum.EvincpvdenantsFrauduleusement, 
					CodeBaliseEnum.EvincpvdesItiacceptablesNonRecoltes, 
					CodeBaliseEnum.EvincpvdesIticonformesNonRecoltes, 
					CodeBaliseEnum.AvoirsdcpsulesNonDclar, 
					CodeBaliseEnum.Excdntuffsuspendu, 
					CodeBaliseEnum.Excdntvnalcsperform, 
					CodeBaliseEnum.ExcdntvnalcsQiediffrents,
					CodeBaliseEnum.ExcdntvnalcsQiedifffradd,
					CodeBaliseEnum.ExcdntvnalcsQiediffradiat,
					CodeBaliseEnum.ExcdntSigemal,
					CodeBaliseEnum.AchatdcpsulesDclar,
					CodeBaliseEnum.AvoirsdcpsulesDclar,
					CodeBaliseEnum.EcartdArrondiSuspdu
					});
				}

				if (sortie)
				{
					resultat.AddRange(new List<CodeBaliseEnum>() { 
					CodeBaliseEnum.Andnspvdsctpackagingautreque,
					CodeBaliseEnum.Andnspvdscupggv,
					CodeBaliseEnum.Andnspvdsusageinterneche,
					CodeBaliseEnum.Andnspvdsipaooaop,
					CodeBaliseEnum.Confiscations,
					CodeBaliseEnum.VnalccontrefaitsDGCCRF,
					CodeBaliseEnum.Dmltnstoufplidemarcatio,
					CodeBaliseEnum.Dstructnreuvederniveauvl,
					CodeBaliseEnum.Dcolrcksussduinconformit,
					CodeBaliseEnum.Dmltnssdscplprsnttecha,
					CodeBaliseEnum.Dscoulagesusssusvnalci,
					CodeBaliseEnum.Drctvnalcexcdnttans,
					CodeBaliseEnum.Sprsyphqutatsuspenddu,
					CodeBaliseEnum.VNsurmanquants,
					CodeBaliseEnum.UtilisatndcpsulesDclar,
					CodeBaliseEnum.Vcapsulesdtruitesalchimie,
					CodeBaliseEnum.ManqutatndcpsulesDclar,
					CodeBaliseEnum.Confiscationssuspendues,
					CodeBaliseEnum.TOTALsuspendu,
					CodeBaliseEnum.Sortieecartdarrondisusp,
					CodeBaliseEnum.AndnsansdgstlFRAUDULEUSE
				});
				}
			}

			if (acquittes)
			{
				if (entree)
				{
					resultat.AddRange(new List<CodeBaliseEnum>() { CodeBaliseEnum.EcartdArrondi,
												   CodeBaliseEnum.Excdnttoufplanintr });
				}

				if (sortie)
				{
					resultat.AddRange(new List<CodeBaliseEnum>() {
					CodeBaliseEnum.Andnspvds,
					CodeBaliseEnum.PorterleNdacquit,
					CodeBaliseEnum.Drctprmrqupdcte, 
					CodeBaliseEnum.Srtieecartdarrond
				});
				}
			}

			return resultat;
		}
		#endregion

		#region Override Abstract Methods

		#region Publics
		/// <summary>
		/// Verifier les acquittés des entrees
		/// </summary>
		/// <param name="codeBalise">CodeBaliseEnum</param>
		/// <returns>booleen</returns>
		public override bool VerifierAcquittesEntrees(CodeBaliseEnum codeBalise)
		{
			// Paid inputs cover only rounding gaps and one surplus code. Every other input is
			// treated as suspended.
			return codeBalise == CodeBaliseEnum.EcartdArrondi
				|| codeBalise == CodeBaliseEnum.Excdnttoufplanintr;
		}

		/// <summary>
		/// Verifier les acquittés des sorties
		/// </summary>
		/// <param name="codeBalise">CodeBaliseEnum</param>
		/// <returns>booleen</returns>
		public override bool VerifierAcquittesSorties(CodeBaliseEnum codeBalise)
		{
			return codeBalise == CodeBaliseEnum.Andnspvds
				|| codeBalise == CodeBaliseEnum.PorterleNdacquit
				|| codeBalise == CodeBaliseEnum.Drctprmrqupdcte
				|| codeBalise == CodeBaliseEnum.Srtieecartdarrond;
		}

		/// <summary>
		/// Same set as the suspended inputs offered by DonnerListeCodeBalise.
		/// </summary>
		public override bool VerifierSuspendusEntrees(CodeBaliseEnum codeBalise)
		{
			return codeBalise == CodeBaliseEnum.EvaporationPertede
				|| codeBalise == CodeBaliseEnum.EvincpvdenantsFrauduleusement
				|| codeBalise == CodeBaliseEnum.EvincpvdesItiacceptablesNonRecoltes
				|| codeBalise == CodeBaliseEnum.EvincpvdesIticonformesNonRecoltes
				|| codeBalise == CodeBaliseEnum.AvoirsdcpsulesNonDclar
				|| codeBalise == CodeBaliseEnum.Excdntuffsuspendu
				|| codeBalise == CodeBaliseEnum.Excdntvnalcsperform
				|| codeBalise == CodeBaliseEnum.ExcdntvnalcsQiediffrents
				|| codeBalise == CodeBaliseEnum.ExcdntvnalcsQiedifffradd
				|| codeBalise == CodeBaliseEnum.ExcdntvnalcsQiediffradiat
				|| codeBalise == CodeBaliseEnum.ExcdntSigemal
				|| codeBalise == CodeBaliseEnum.AchatdcpsulesDclar
				|| codeBalise == CodeBaliseEnum.AvoirsdcpsulesDclar
				|| codeBalise == CodeBaliseEnum.EcartdArrondiSuspdu;
		}

		/// <summary>
		/// Verifier les suspendus des sorties
		/// </summary>
		/// <param name="codeBalise">CodeBaliseEnum</param>
		/// <returns>booleen</returns>
		public override bool VerifierSuspendusSorties(CodeBaliseEnum codeBalise)
		{
			// Same set as the suspended outputs offered by DonnerListeCodeBalise, including the
			// total line.
			return codeBalise == CodeBaliseEnum.Andnspvdsctpackagingautreque
				|| codeBalise == CodeBaliseEnum.Andnspvdscupggv
				   || codeBalise == CodeBaliseEnum.Andnspvdsusageinterneche
				   || codeBalise == CodeBaliseEnum.Andnspvdsipaooaop
				   || codeBalise == CodeBaliseEnum.Confiscations
				   || codeBalise == CodeBaliseEnum.VnalccontrefaitsDGCCRF
				   || codeBalise == CodeBaliseEnum.Dmltnstoufplidemarcatio
				   || codeBalise == CodeBaliseEnum.Dstructnreuvederniveauvl
				   || codeBalise == CodeBaliseEnum.Dcolrcksussduinconformit
				   || codeBalise == CodeBaliseEnum.Dmltnssdscplprsnttecha
				   || codeBalise == CodeBaliseEnum.Dscoulagesusssusvnalci
				   || codeBalise == CodeBaliseEnum.Drctvnalcexcdnttans
				   || codeBalise == CodeBaliseEnum.Sprsyphqutatsuspenddu
				   || codeBalise == CodeBaliseEnum.VNsurmanquants
				   || codeBalise == CodeBaliseEnum.UtilisatndcpsulesDclar
				   || codeBalise == CodeBaliseEnum.Vcapsulesdtruitesalchimie
				   || codeBalise == CodeBaliseEnum.ManqutatndcpsulesDclar
				   || codeBalise == CodeBaliseEnum.Confiscationssuspendues
				   || codeBalise == CodeBaliseEnum.TOTALsuspendu
				   || codeBalise == CodeBaliseEnum.Sortieecartdarrondisusp
				   || codeBalise == CodeBaliseEnum.AndnsansdgstlFRAUDULEUSE;
		}
		#endregion
		#endregion

		#region Override des Abstract Methods for Publics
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
		public override BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(DRMBalanceIterationBALAN iteration, VinAlc vinAlc, string couleur, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			Requires.NotNull(iteration, "iteration");
			// Only the container type and the date of the iteration, together with the product,
			// feed the Alsace line. The colour, warehouse and error report passed in are not used.
			return DematerialisationAlsaceRules.DonnerDRMDematVinAlcActualys(iteration.TypeContenant, iteration.Dt, vinAlc, fournisseurDonnees);
		}

		/// <summary>
		/// Donner l'Appellation du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Appellation </returns>
		public override string DonnerAppellationProduitDerive(string produitDerive)
		{
			return DematerialisationAlsaceRules.DonnerAppellationProduitDerive(produitDerive);
		}

		/// <summary>
		/// Donner le Cépage du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Cépage </returns>
		public override string DonnerCepageProduitDerive(string produitDerive)
		{
			// Alsace sends no grape variety or place for derived products, so these fields are
			// blank.
			return string.Empty;
		}

		/// <summary>
		/// Donner certification produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Certification </returns>
		public override string DonnerCertificationProduitDerive(string produitDerive)
		{
			// Every derived product gets the same certification, whatever its name.
			return DRMDematAlsaceCst.Certification.Autre;
		}

		/// <summary>
		/// Donner la Couleur du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Couleur </returns>
		public override string DonnerCouleurProduitDerive(string produitDerive)
		{
			return DematerialisationAlsaceRules.DonnerCouleurProduitDerive(produitDerive);
		}

		/// <summary>
		/// Donner le Genre du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Genre </returns>
		public override string DonnerGenreProduitDerive(string produitDerive)
		{
			return DematerialisationAlsaceRules.DonnerGenreProduitDerive(produitDerive);
		}

		/// <summary>
		/// Donner le Libelle Complet du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Libelle Complet </returns>
		public override string DonnerLibelleCompletProduitDerive(string produitDerive)
		{
			return DematerialisationAlsaceRules.DonnerLibelleCompletProduitDerive(produitDerive);
		}

		/// <summary>
		/// Donner le Lieu du produit dérivé
		/// </summary>
		/// <param name="produitDerive">Produit dérivé</param>
		/// <returns> string Lieu </returns>
		public override string DonnerLieuProduitDerive(string produitDerive)
		{
			return string.Empty;
		}

		/// <summary>
		/// Donner la centilisation d'une capsule
		/// </summary>
		/// <param name="iteration">itération DRM BALAN d'une capsule</param>
		/// <returns> string centilisation </returns>
		public override string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			return DematerialisationAlsaceRules.DonnerCentilisationCapsule(iteration);
		}

		/// <summary>
		/// Donner la balise de l'Achat des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseAchatCapsule()
		{
			return CodeBaliseEnum.AchatdcpsulesDclar;
		}

		/// <summary>
		/// Donner la balise du Retour des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseRetourCapsule()
		{
			return CodeBaliseEnum.AvoirsdcpsulesDclar;
		}

		/// <summary>
		/// Donner la balise de l'Excedent des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseExcedentCapsule()
		{
			return CodeBaliseEnum.AvoirsdcpsulesNonDclar;
		}

		/// <summary>
		/// Donner la balise de l'Utilisation des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseUtilisationCapsule()
		{
			return CodeBaliseEnum.UtilisatndcpsulesDclar;
		}

		/// <summary>
		/// Donner la balise de la Destruction des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseDestructionCapsule()
		{
			return CodeBaliseEnum.Vcapsulesdtruitesalchimie;
		}

		/// <summary>
		/// Donner la balise du Manquant des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseManquantCapsule()
		{
			return CodeBaliseEnum.ManqutatndcpsulesDclar;
		}

		/// <summary>
		/// Donner la balise de l'Entree d'Ecart d'Arrondi
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseEntreeEcartArrondi(string detentionDroit)
		{
			// The duty-status comparison ignores case. Any value other than the suspended code,
			// including null, is treated as paid.
			if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return CodeBaliseEnum.EcartdArrondiSuspdu;
			}
			return CodeBaliseEnum.EcartdArrondi;
		}

		/// <summary>
		/// Donner la balise de la Sortie d'Ecart d'Arrondi
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseSortieEcartArrondi(string detentionDroit)
		{
			if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return CodeBaliseEnum.Sortieecartdarrondisusp;
			}
			return CodeBaliseEnum.Srtieecartdarrond;
		}

		/// <summary>
		/// Donner la balise du Stock d'un Vin Alc
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum? DonnerBaliseStock(string detentionDroit)
		{
			// This never returns null here, although the base signature allows it.
			if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return CodeBaliseEnum.Vstckdfinlcalcolussuspendu;
			}
			return CodeBaliseEnum.Vstckdfinlcalcoluapayeacq;
		}

		/// <summary>
		/// Donner la balise du Stock des Capsules
		/// </summary>
		/// <returns> CodeBaliseEnum balise </returns>
		public override CodeBaliseEnum DonnerBaliseStockCapsule()
		{
			return CodeBaliseEnum.Sttotalfincalcul;
		}

		/// <summary>
		/// Donner le type de mouvement de Vin Alc
		/// </summary>
		/// <param name="iteration">Itération DRM BALAN d'un Vin Alc</param>
		/// <param name="estHorsInterpro">Booléen qui indique si l'itération est de la colonne 04 ou 05</param>
		/// <param name="entrFisc"><see cref="EntrFisc"/></param>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration, bool estHorsInterpro, EntrFisc entrFisc)
		{
			// The Alsace movement type depends only on the iteration. The interprofessional flag
			// and the warehouse are ignored.
			return DematerialisationAlsaceRules.DonnerTypeMouvementVinAlc(iteration);
		}

		/// <summary>
		/// Donner le type de mouvement du Produit Derive
		/// </summary>
		/// <param name="iteration">Itération DRM BALAN d'un produit derive</param>
		/// <param name="estMvtRecolte">Mouvement autre</param>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
		{
			return DematerialisationAlsaceRules.DonnerTypeMouvementProduitsDerives(iteration, estMvtRecolte);
		}

		/// <summary>
		/// Donner le type de mouvement de l'Entree d'Ecart d'Arrondi
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementEntreeEcartArrondi(string detentionDroit)
		{
			// A suspended rounding input is reported as "other". A paid one is reported as a
			// purchase.
			if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return DRMDematActualysCst.TypeMouvement.Autre;
			}

			return DRMDematActualysCst.TypeMouvement.Achat;
		}

		/// <summary>
		/// Donner le type de mouvement de la Sortie d'Ecart d'Arrondi
		/// </summary>
		/// <param name="detentionDroit">Détention du droit</param>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementSortieEcartArrondi(string detentionDroit)
		{
			// A suspended rounding output is reported as "other". A paid one is reported as a
			// loss.
			if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return DRMDematActualysCst.TypeMouvement.Autre;
			}

			return DRMDematActualysCst.TypeMouvement.Pertes;
		}

		/// <summary>
		/// Donner le type de mouvement de l'utilisation des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementUtilisationCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.UtilisationCapsules;
		}

		/// <summary>
		/// Donner le type de mouvement de la destruction des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementDestructionCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.DestructionCapsules;
		}

		/// <summary>
		/// Donner le type de mouvement du manquant des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementManquantCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.ManquantsCapsules;
		}

		/// <summary>
		/// Donner le type de mouvement du Stock Début d'un Vin Alc
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementStockDebutVinAlc()
		{
			return DRMDematActualysCst.TypeMouvement.Initial;
		}

		/// <summary>
		/// Donner le type de mouvement du Stock Fin d'un Vin Alc
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementStockFinVinAlc()
		{
			return DRMDematActualysCst.TypeMouvement.Final;
		}

		/// <summary>
		/// Donner le type de mouvement du Stock Début des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementStockDebutCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.Debut;
		}

		/// <summary>
		/// Donner le type de mouvement du Stock Fin des Capsules
		/// </summary>
		/// <returns> string type de mouvement </returns>
		public override string DonnerTypeMouvementStockFinCapsule()
		{
			return DRMDematActualysCst.TypeMouvement.Fin;
		}

		/// <summary>
		/// Donner le Categorie Mouvement des Stock Début
		/// </summary>
		/// <returns> string Categorie Mouvement des Stock Début </returns>
		public override string DonnerCategMouvementStockDebut()
		{
			return DRMDematActualysCst.CategorieMvt.StocksDebut;
		}

		/// <summary>
		/// Donner le Categorie Mouvement des Stock Fin
		/// </summary>
		/// <returns> string Categorie Mouvement des Stock Fin </returns>
		public override string DonnerCategMouvementStockFin()
		{
			return DRMDematActualysCst.CategorieMvt.StocksFin;
		}

		/// <summary>
		/// Controle si la compensation doit être rempli
		/// </summary>
		/// <param name="codeBalise">Balises</param>
		/// <returns> booléen si renseigné</returns>
		public override bool EstCompensationRenseigne(CodeBaliseEnum codeBalise)
		{
			return false;
		}

		/// <summary>
		/// Controle si le pays export doit être remplie
		/// </summary>
		/// <param name="codeBalise">Balises</param>
		/// <returns> booléen si renseigné</returns>
		public override bool EstPaysExportRenseigne(CodeBaliseEnum codeBalise)
		{
			// Only these three output codes carry an export country.
			return codeBalise == CodeBaliseEnum.Andnspvdsusageinterneche
				|| codeBalise == CodeBaliseEnum.Andnspvdscupggv
				|| codeBalise == CodeBaliseEnum.PorterleNdacquit;
		}

		/// <summary>
		/// Donner si le Titre Mouvement doit être rempli
		/// </summary>
		/// <param name="codeBalise">CodeBalise <see cref="CodeBaliseEnum"/></param>
		/// <returns>booléen Titre Mouvement renseigné ou non</returns>
		public override bool EstTitreMouvementRenseigne(CodeBaliseEnum codeBalise)
		{
			return false;
		}

		/// <summary>
		/// Controle si le contrat d'achat doit être renseigné
		/// </summary>
		/// <param name="codeBalise"><see cref="CodeBaliseEnum"/></param>
		/// <returns> booléen si renseigné</returns>
		public override bool EstContratAchatRenseigne(CodeBaliseEnum codeBalise)
		{
			// A purchase contract is required only for these two suspended outputs.
			return codeBalise == CodeBaliseEnum.Andnspvdsipaooaop || 
					codeBalise == CodeBaliseEnum.AndnsansdgstlFRAUDULEUSE;
		}

		/// <summary>
		/// Donner le type de DRM acquitté
		/// </summary>
		/// <returns>Type DRM</returns>
		public override string DonnerTypeDRMAcquitte()
		{
			// Replaces the Actualys default type with the Alsace constant for paid declarations.
			return DRMDematAlsaceCst.TypeDRM.Acquitte;
		}
		#endregion
	}
}
