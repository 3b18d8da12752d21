using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Rules;
using Lanlavik.IW;
using ParametreCst = Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using ProduitDerive = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive;
using TypeVinAlcCode = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeVinAlcCode;
using TypeRegistreES = Lanlavik.GC.ComptaMat.Registres.RegistreCst.TypeRegistreES;
using MouvementsInternesChampagne = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMAutresProduitsSuspendusBalanceStocksEntreesMouvementsInternes;
using MouvementsTemporairesChampagne = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.MouvementsTemporaires;
using Replacement = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.Replacement;
 using ReplacementsChampagne = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMAutresProduitsSuspendusBalanceStocksEntreesReplacements;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation {
	/// <summary>
	/// Déclaration DRM : Rule de la dématérialisation Champagne
	/// </summary>
	public static partial class DematerialisationChampagneRules {
		#region Rules

		#region AlcoolTechnique

		/// <summary>
		/// Permet de définir si ligne d'itération concerne un ratafia
		/// </summary>
		/// <param name="ligne">ligne d'itération</param>
		/// <returns>true si le vin ou alcool est un ratafia, false sinon</returns>
		private static bool EstRatafia(DRMBalanceIterationBALAN ligne) {
			// Ratafia is recognised from the appellation code alone, whatever the movement nature.
			return VinAlcRules.EstRatafia(ligne.InaoAppellationCode);
		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="ligne">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement de changement de compte</returns>
		private static bool EstMouvementDiversChgtCompte(DRMBalanceIterationBALAN ligne) {
			// Movement-nature tests compare ignoring case, so stored natures may differ in case
			// from the parameter values; a null nature simply never matches.
			return string.Equals(ligne.NatureMvt, ParametreCst.MvtComptaMatNature.ChgtGenre.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="ligne">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement de mise en bouteille</returns>
		private static bool EstMiseBt(DRMBalanceIterationBALAN ligne) {
			return string.Equals(ligne.NatureMvt, ParametreCst.MvtComptaMatNature.MiseBT.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement d'Achat 5%</returns>
		private static bool EstAchat5Pourcent(DRMBalanceIterationBALAN iteration) {
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Achat5Pourcent.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement de coupage</returns>
		private static bool EstCoupage(DRMBalanceIterationBALAN iteration) {
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Coupage.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement de Dégorgement</returns>
		private static bool EstDegorgement(DRMBalanceIterationBALAN iteration) {
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Degorgement.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement de Chaptalisation</returns>
		private static bool EstChaptalisation(DRMBalanceIterationBALAN iteration) {
			// This test matches the Vinage movement nature, not a distinct chaptalisation nature.
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Vinage.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement d'apposition</returns>
		private static bool EstApposition(DRMBalanceIterationBALAN iteration) {
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Apposition.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement de tirage / retirage</returns>
		private static bool EstTirage(DRMBalanceIterationBALAN iteration) {
			// Tirage and retirage on lattes count as the same movement for this test.
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MvtTirageSurLattes.GetDataValue(), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MvtRetirageSurLattes.GetDataValue(), StringComparison.OrdinalIgnoreCase);

		}

		/// <summary>
		/// Permet de connaitre la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un produit dérivé de type liqueur</returns>
		private static bool EstProduitDeriveLiqueur(DRMBalanceIterationBALAN iteration) {
			// TypeMvtProduit is compared ignoring case, but the derived product code is compared
			// exactly, so a code in another case is not a liqueur here; the product code must not
			// be null, or Equals throws.
			return string.Equals(iteration.TypeMvtProduit, ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase)
				&& (iteration.ProduitDerive.Equals(ParametreCst.ProduitDerive.Liqueur.GetDataValue(), StringComparison.Ordinal)
				|| iteration.ProduitDerive.Equals(ParametreCst.ProduitDerive.LiqueurExpeditionGA.GetDataValue(), StringComparison.Ordinal)
				|| iteration.ProduitDerive.Equals(ParametreCst.ProduitDerive.LiqueurExpeditionPN.GetDataValue(), StringComparison.Ordinal));
		}

		/// <summary>
		/// Permet de connaître la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement de déconditionnement</returns>
		private static bool EstDeconditionnement(DRMBalanceIterationBALAN iteration) {
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.DecondiBt.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaître la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour un mouvement de fonte sucre</returns>
		private static bool EstFonteSucre(DRMBalanceIterationBALAN iteration) {
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.SupprpRSSucreFondu.GetDataValue(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Permet de connaître la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour une perte</returns>
		private static bool EstPerteCasse(DRMBalanceIterationBALAN iteration) {
			// Mortality losses count here as well as breakage, so a bulk mortality loss matches
			// both this test and EstPerteCercle.
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.PerteCasse.GetDataValue(), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.PerteMortalite.GetDataValue(), StringComparison.OrdinalIgnoreCase);

		}

		/// <summary>
		/// Permet de connaître la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour une perte</returns>
		private static bool EstPerteCercle(DRMBalanceIterationBALAN iteration) {
			// Only bulk mortality losses match; bulk breakage losses do not.
			return EstVrac(iteration) &&
			       string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.PerteMortalite.GetDataValue(), StringComparison.OrdinalIgnoreCase);

		}

		/// <summary>
		/// Permet de définir si la ligne en paramètre est à destination d'un enregistrement en PCO des pertes Casse sur loges
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai si c'est une ligne de perte non en vrac (casse)</returns>
		private static bool EstPerteCasseLoge(DRMBalanceIterationBALAN iteration) {
			// Every non-bulk loss counts here, mortality as well as breakage.
			return !EstVrac(iteration) && EstPerteCasse(iteration);
		}

		/// <summary>
		/// Permet de connaître la nature du mouvement nécessitant un compte rendu de balance pour le produit sous RSE concerné
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour une mutage</returns>
		private static bool EstMutage(DRMBalanceIterationBALAN iteration) {
			return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Mutage.GetDataValue(), StringComparison.OrdinalIgnoreCase);

		}

		/// <summary>
		/// Permet de connaître si le produit est commercaialisable
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai pour commercialisable</returns>
		private static bool EstCommercialisable(DRMBalanceIterationBALAN iteration) {
			return iteration.TypeCommercialisation == TypeCommercialisationEnum.Commercialisable;
		}

		/// <summary>
		/// Permet de connaître si le produit est un sous produit de DRM
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Vrai si c'est un sous produit</returns>
		private static bool EstSousProduit(DRMBalanceIterationBALAN iteration) {
			// The line must be a derived product, and the product code must be one of the five
			// listed by-products, compared ignoring case.
			return EstProduitDerive(iteration) &&
				   (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.MarcAgriculturalise.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
				   string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.Lie.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
				   string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.Borcs.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
				   string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.Brisures.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
				   string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.Bouilles.GetDataValue(), StringComparison.OrdinalIgnoreCase)
				);
		}

		/// <summary>
		/// Permet de renseigner la balise du {TypeRegistreES} d'un RSE
		/// </summary>
		/// <remarks>La valeur est sauvée dans la ligne d'itération</remarks>
		/// <param name="iteration">Ligne d'itération</param>
		public static void RenseignerBaliseRegistreES(DRMBalanceIterationBALAN iteration) {
			Requires.NotNull(iteration, nameof(iteration));

			// Wine or alcohol lines get a default of "other" first, so any branch below that finds
			// no better category leaves that default in place.
			if (EstVinAlc(iteration)) {
				bool vrac = EstVrac(iteration);

				iteration.TypeRegistreESChampagne = TypeRegistreES.CHAMPAGNE_AUTRE.GetDataValue();

				// A line with no wine or alcohol identifier keeps the "other" category.
				if (iteration.VinAlcId != null) {
					// A non-zero appellation code selects the bulk or bottled rules; without one,
					// only the alcohol-22 type code can change the default.
					if (iteration.InaoAppellationCode != 0) {
						var typeRSE = vrac ? DonnerBaliseRegistreESVrac(iteration) : DonnerBaliseRegistreESLoge(iteration);
						// The bulk rules can return null when nothing matches, and the default is
						// then kept; the bottled rules always return a value.
						if (typeRSE != null) {
							iteration.TypeRegistreESChampagne = typeRSE.Value.GetDataValue();
						}
					}
					else if (Convert.ToInt32(iteration.TypeVinAlc, System.Globalization.CultureInfo.CurrentCulture) == TypeVinAlcCode.AUTRE_Alcool22) {
						iteration.TypeRegistreESChampagne = TypeRegistreES.Alcools.GetDataValue();
					}
				}
			}
			else if (EstProduitDerive(iteration)) {
				iteration.TypeRegistreESChampagne = DonnerBaliseRegistreESProduitDerive(iteration).GetDataValue();
			}
		}

		/// <summary>
		/// Permet de donner la balise a utilisé pour un produit dérivé
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Balise pour produit dérivé</returns>
		public static TypeRegistreES DonnerBaliseRegistreESProduitDerive(DRMBalanceIterationBALAN iteration) {
			Requires.NotNull(iteration, nameof(iteration));

			ProduitDerive produitDerive;
			// The parse result is not checked; an unknown or empty value leaves produitDerive at
			// whatever EnumHelper.Parse puts there, and that value must not match a liqueur or the
			// line is misfiled.
			EnumHelper.Parse(iteration.ProduitDerive, out produitDerive);

			// The type check is made after parsing, so a liqueur code on a line that is not a
			// derived product still falls back to "other".
			if (EstProduitDerive(iteration)) {
				if (produitDerive == ProduitDerive.Liqueur ||
					produitDerive == ProduitDerive.LiqueurExpeditionPN ||
					produitDerive == ProduitDerive.LiqueurExpeditionGA) {
					return TypeRegistreES.PRODUIT_CHAMPAGNE_LIQUEUR_EXPEDITION;
				}
			}
			return TypeRegistreES.CHAMPAGNE_AUTRE;
		}

		/// <summary>
		/// Permet de donner la balise du {TypeRegistreES} d'un RSE en vrac
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Balise RSE vrac</returns>
		private static TypeRegistreES? DonnerBaliseRegistreESVrac(DRMBalanceIterationBALAN iteration) {
			// The order of checks decides the category when several could match: appellation
			// checks come before the strong-alcohol test on the type code.
			if (EstChampagne(iteration)) {
				return TypeRegistreES.AOCCercles;
			}
			if (EstCoteauxChampenois(iteration)) {
				return TypeRegistreES.CoteauxCercles;
			}
			if (EstRosesRiceys(iteration)) {
				return TypeRegistreES.RoseCercles;
			}
			if (EstRatafia(iteration)) {
				return TypeRegistreES.Ratafia;
			}
			// Strong alcohols, whether subject to the security label or with that still
			// undetermined, go to the alcohol-22 category in both bulk and bottled stock.
			if (VinAlcRules.EstAlcoolFortIndetermineVignetteSecu(Convert.ToInt32(iteration.TypeVinAlc, System.Globalization.CultureInfo.CurrentCulture))
				|| VinAlcRules.EstAlcoolFortSoumisVignetteSecu(Convert.ToInt32(iteration.TypeVinAlc, System.Globalization.CultureInfo.CurrentCulture))) {
				return TypeRegistreES.Alcools;
			}

			// Null tells the caller that no bulk category applies, so the caller's default stays.
			return null;
		}

		/// <summary>
		/// Permet de donner la balise du {TypeRegistreES} d'un RSE en loge
		/// </summary>
		/// <param name="iteration">Ligne d'itération</param>
		/// <returns>Balise RSE loge</returns>
		private static TypeRegistreES DonnerBaliseRegistreESLoge(DRMBalanceIterationBALAN iteration) {
			// Champagne in bottles is split by commercial status; Champagne whose status is
			// neither of the two values falls through to the later checks and ends up "other"
			// unless they match.
			if (EstChampagne(iteration) && iteration.TypeCommercialisation == TypeCommercialisationEnum.Commercialisable) {
				return TypeRegistreES.AOCBouteillesCommercialisables;
			}
			if (EstChampagne(iteration) && iteration.TypeCommercialisation == TypeCommercialisationEnum.NonCommercialisable) {
				return TypeRegistreES.AOCBouteillesNonCommercialisables;
			}
			if (EstCoteauxChampenois(iteration)) {
				return TypeRegistreES.CoteauxBouteilles;
			}
			if (EstRosesRiceys(iteration)) {
				return TypeRegistreES.RoseBouteilles;
			}
			if (EstRatafia(iteration)) {
				return TypeRegistreES.Ratafia;
			}
			if (VinAlcRules.EstAlcoolFortIndetermineVignetteSecu(Convert.ToInt32(iteration.TypeVinAlc, System.Globalization.CultureInfo.CurrentCulture))
				|| VinAlcRules.EstAlcoolFortSoumisVignetteSecu(Convert.ToInt32(iteration.TypeVinAlc, System.Globalization.CultureInfo.CurrentCulture))) {
				return TypeRegistreES.Alcools;
			}

			// Bottled stock that matches nothing is reported as "other", which matches the
			// caller's default.
			return TypeRegistreES.CHAMPAGNE_AUTRE;
		}

		#endregion

		/// <summary>
		/// effectue le changement de version de modèle BSFS Viticulture vers Champagne pour un modèle DRM
		/// Section IV - Produits et droits suspendus vers Champagne
		/// Partie mouvements internes
		/// </summary>
		/// <param name="balanceStockCielViti">Balance des entrées de la déclaration CIEL Viti</param>
		/// <param name="balanceStockCivc">balance de entrées de la déclaration CIVC</param>
		/// <remarks>La balance des entrées CIVC est complétée par les éléments CIEL</remarks>
		/// <returns>IW.Data.BusinessResult</returns>
		private static BusinessResult TransfererCielVitiVersCIVCSuspenduEntreeMouvementsInternes(DroitsSuspendus balanceStockCielViti, Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMAutresProduitsSuspendusBalanceStocks balanceStockCivc) {
			var br = new BusinessResult();
			#region Requires
			Requires.NotNull(balanceStockCielViti, nameof(balanceStockCielViti));

			// The target balance and its EntreesPeriode are not checked here; the caller must have
			// created EntreesPeriode first, or the assignment below throws.
			Requires.NotNull(balanceStockCielViti.EntreesPeriode, nameof(balanceStockCielViti.EntreesPeriode));
			#endregion

			if (balanceStockCielViti.EntreesPeriode.MouvementsInternes != null) {
				// The Champagne section is rebuilt whenever the source section exists, even if
				// none of its values is flagged as specified; it then leaves an empty section in
				// the target.
				balanceStockCivc.EntreesPeriode.MouvementsInternes = new MouvementsInternesChampagne();
				// Each value is copied together with its Specified flag, because an unset flag in
				// the target keeps the value out of the output even when the value is filled.
				if (balanceStockCielViti.EntreesPeriode.MouvementsInternes.IntegrationVCIAgreeSpecified) {
					balanceStockCivc.EntreesPeriode.MouvementsInternes.IntegrationVciAgreeSpecified = true;
					balanceStockCivc.EntreesPeriode.MouvementsInternes.IntegrationVciAgree = balanceStockCielViti.EntreesPeriode.MouvementsInternes.IntegrationVCIAgree;
				}
				if (balanceStockCielViti.EntreesPeriode.MouvementsInternes.ManipulationsSpecified) {
					balanceStockCivc.EntreesPeriode.MouvementsInternes.ManipulationsSpecified = true;
					balanceStockCivc.EntreesPeriode.MouvementsInternes.Manipulations = balanceStockCielViti.EntreesPeriode.MouvementsInternes.Manipulations;
				}
				if (balanceStockCielViti.EntreesPeriode.MouvementsInternes.RepliDeclassementTransfertChangementAppellationSpecified) {
					balanceStockCivc.EntreesPeriode.MouvementsInternes.ReplisDeclassementTransfertChangementAppellationSpecified = true;
					balanceStockCivc.EntreesPeriode.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation = balanceStockCielViti.EntreesPeriode.MouvementsInternes.RepliDeclassementTransfertChangementAppellation;
				}
			}
			return br;
		}

		/// <summary>
		/// effectue le changement de version de modèle BSFS Viticulture vers Champagne pour un modèle DRM
		/// Section IV - Produits et droits suspendus vers Champagne
		/// Partie mouvements temporaires
		/// </summary>
		/// <param name="balanceStockCielViti">Balance des entrées de la déclaration CIEL Viti</param>
		/// <param name="balanceStockCivc">balance de entrées de la déclaration CIVC</param>
		/// <remarks>La balance des entrées CIVC est complétée par les éléments CIEL</remarks>
		/// <returns>IW.Data.BusinessResult</returns>
		private static BusinessResult TransfererCielVitiVersCIVCSuspenduEntreeMouvementsTemporaires(DroitsSuspendus balanceStockCielViti, Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMAutresProduitsSuspendusBalanceStocks balanceStockCivc) {
			var br = new BusinessResult();
			#region Requires
			Requires.NotNull(balanceStockCielViti, nameof(balanceStockCielViti));
			Requires.NotNull(balanceStockCielViti.EntreesPeriode, nameof(balanceStockCielViti.EntreesPeriode));
			Requires.NotNull(balanceStockCivc, nameof(balanceStockCivc));
			Requires.NotNull(balanceStockCivc.EntreesPeriode, nameof(balanceStockCivc.EntreesPeriode));
			#endregion

			// As for internal movements, an existing source section always yields a new target
			// section, and only the values flagged as specified are carried over.
			if (balanceStockCielViti.EntreesPeriode.MouvementsTemporaires != null) {
				balanceStockCivc.EntreesPeriode.MouvementsTemporaires =
					new MouvementsTemporairesChampagne();
				if (balanceStockCielViti.EntreesPeriode.MouvementsTemporaires.DistillationAFaconSpecified) {
					balanceStockCivc.EntreesPeriode.MouvementsTemporaires.DistillationAFaconSpecified = true;
					balanceStockCivc.EntreesPeriode.MouvementsTemporaires.DistillationAFacon = balanceStockCielViti.EntreesPeriode.MouvementsTemporaires.DistillationAFacon;
				}
				if (balanceStockCielViti.EntreesPeriode.MouvementsTemporaires.EmbouteillageSpecified) {
					balanceStockCivc.EntreesPeriode.MouvementsTemporaires.EmbouteillageSpecified = true;
					balanceStockCivc.EntreesPeriode.MouvementsTemporaires.Embouteillage = balanceStockCielViti.EntreesPeriode.MouvementsTemporaires.Embouteillage;
				}
				if (balanceStockCielViti.EntreesPeriode.MouvementsTemporaires.RelogementSpecified) {
					balanceStockCivc.EntreesPeriode.MouvementsTemporaires.RelogementSpecified = true;
					balanceStockCivc.EntreesPeriode.MouvementsTemporaires.Relogement = balanceStockCielViti.EntreesPeriode.MouvementsTemporaires.Relogement;
				}
				if (balanceStockCielViti.EntreesPeriode.MouvementsTemporaires.TravailAFaconSpecified) {
					balanceStockCivc.EntreesPeriode.MouvementsTemporaires.TravailAFaconSpecified = true;
					balanceStockCivc.EntreesPeriode.MouvementsTemporaires.TravailAFacon = balanceStockCielViti.EntreesPeriode.MouvementsTemporaires.TravailAFacon;
				}
			}
			return br;
		}

		/// <summary>
		/// effectue le changement de version de modèle BSFS Viticulture vers Champagne pour un modèle DRM
		/// Section IV - Produits et droits suspendus vers Champagne
		/// </summary>
		/// <param name="balanceStockCielViti">Balance des entrées de la déclaration CIEL Viti</param>
		/// <param name="balanceStockCivc">balance de entrées de la déclaration CIVC</param>
		/// <remarks>La balance des entrées CIVC est complétée par les éléments CIEL</remarks>
		/// <returns>IW.Data.BusinessResult</returns>
		private static BusinessResult TransfererCielVitiVersCIVCSuspenduEntreeReplacements(DroitsSuspendus balanceStockCielViti, Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMAutresProduitsSuspendusBalanceStocks balanceStockCivc) {
			var br = new BusinessResult();

			#region Requires
			Requires.NotNull(balanceStockCielViti, nameof(balanceStockCielViti));
			Requires.NotNull(balanceStockCielViti?.EntreesPeriode, nameof(balanceStockCielViti.EntreesPeriode));

			Requires.NotNull(balanceStockCivc, nameof(balanceStockCivc));
			Requires.NotNull(balanceStockCivc?.EntreesPeriode, nameof(balanceStockCivc.EntreesPeriode));
			#endregion

			// The target replacements list is created only when the source holds at least one
			// replacement, so an empty source list leaves the target's Replacements untouched
			// rather than emitting an empty section.
			if (balanceStockCielViti.EntreesPeriode.Replacements != null && !balanceStockCielViti.EntreesPeriode.Replacements.Replacements.IsNullOrEmpty()) {
				balanceStockCivc.EntreesPeriode.Replacements = new ReplacementsChampagne();
				balanceStockCivc.EntreesPeriode.Replacements.ReplacementSuspension = new System.Collections.Generic.List<Champagne.Replacement>();

				// Only year, month and volume are copied; each source replacement gives exactly
				// one new Champagne entry, in the same order, duplicates included.
				foreach (var replacementCielViti in balanceStockCielViti.EntreesPeriode.Replacements.Replacements) {
					balanceStockCivc.EntreesPeriode.Replacements.ReplacementSuspension.Add(
						new Champagne.Replacement() {
							Annee = replacementCielViti.Annee,
							Mois = replacementCielViti.Mois,
							Volume = replacementCielViti.Volume
						});
				}
			}
			return br;
		}

		/// <summary>
		/// effectue le changement de version de modèle BSFS Viticulture vers Champagne pour un modèle DRM
		/// Section IV - Produits et droits suspendus vers Champagne
		/// </summary>
		/// <param name="balanceStockCielViti">Balance des entrées de la déclaration CIEL Viti</param>
		/// <param name="balanceStockCivc">balance de entrées de la déclaration CIVC</param>
		/// <remarks>La balance des entrées CIVC est complétée par les éléments CIEL</remarks>
		/// <returns>IW.Data.BusinessResult</returns>
		private static BusinessResult TransfererCielVitiVersCIVCSuspenduEntree(DroitsSuspendus balanceStockCielViti, Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMAutresProduitsSuspendusBalanceStocks balanceStockCivc) {
			var br = new BusinessResult();

			#region Requires
			Requires.NotNull(balanceStockCielViti, nameof(balanceStockCielViti));
			Requires.NotNull(balanceStockCivc, nameof(balanceStockCivc));
			#endregion

			// When the source has no entries for the period, the target's EntreesPeriode is left
			// as it was and the returned result carries nothing.
			if (balanceStockCielViti.EntreesPeriode != null) {
				// EntreesPeriode is always replaced with a new object, so anything already set on
				// the Champagne entries is discarded; the three sub-transfers below rely on it
				// being non-null.
				balanceStockCivc.EntreesPeriode = new Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne.DRMAutresProduitsSuspendusBalanceStocksEntrees();
				if (balanceStockCielViti.EntreesPeriode.AchatsReintegrationsSpecified) {
					balanceStockCivc.EntreesPeriode.AchatsReintegrationsSpecified = true;
					balanceStockCivc.EntreesPeriode.AchatsReintegrations =
						balanceStockCielViti.EntreesPeriode.AchatsReintegrations;
				}
				if (balanceStockCielViti.EntreesPeriode.AutresEntreesSpecified) {
					balanceStockCivc.EntreesPeriode.AutresEntreesSpecified = true;
					balanceStockCivc.EntreesPeriode.AutresEntrees =
						balanceStockCielViti.EntreesPeriode.AutresEntrees;
				}
				if (balanceStockCielViti.EntreesPeriode.VolumeProduitSpecified) {
					balanceStockCivc.EntreesPeriode.VolumeProduitSpecified = true;
					balanceStockCivc.EntreesPeriode.VolumeProduit = balanceStockCielViti.EntreesPeriode.VolumeProduit;
				}
				// The order matters: the sub-transfers write into the EntreesPeriode created
				// above, and each one that finds its source section present replaces its own
				// target section.
				br.Merge(TransfererCielVitiVersCIVCSuspenduEntreeMouvementsInternes(balanceStockCielViti, balanceStockCivc));
				br.Merge(TransfererCielVitiVersCIVCSuspenduEntreeMouvementsTemporaires(balanceStockCielViti, balanceStockCivc));
				br.Merge(TransfererCielVitiVersCIVCSuspenduEntreeReplacements(balanceStockCielViti, balanceStockCivc));
			}
			return br;
		}
		#endregion

	}
}
