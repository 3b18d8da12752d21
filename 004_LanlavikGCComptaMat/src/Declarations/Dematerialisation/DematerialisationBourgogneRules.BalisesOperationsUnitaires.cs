/*
 * Decides whether a balance line for a wine or derived-product movement counts as a unit
 * operation, and picks the declaration tag (CodeBaliseEnum) for each kind of unit operation.
 * EstOperationUnitaireVinOuPdtDerive ORs a chain of per-kind predicates over the movement nature,
 * the line, the reserve and alcohol flags and the declarant status. The DonnerBalise methods
 * branch mainly on the line's DetentionDroit (Suspendu or Acquitte, compared case-insensitively)
 * and its Sens (Entree or anything else). They then hand one to three candidate codes, together
 * with the declarant status, to DonnerBaliseUnitaireRNV, while a few return a code directly. A
 * result of 0 means no tag applies to the line.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using ProduitDerive = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	public static partial class DematerialisationBourgogneRules
	{
		#region "Regles ó verificant !EstOperationUnitaire pour vin et produit dérive (afin de classer les cas restant dans la partie entrepot)"

		/// <summary>
		/// True for exactly six VCI natures (prelevement, both rajouts and the three
		/// renouvellements) and false for every other nature; the line itself is not examined.
		/// </summary>
		private static bool EstOperationUnitaireVCI(MvtComptaMatNature nature)
		{
			if (
				nature == MvtComptaMatNature.VCIPrelevement || nature == MvtComptaMatNature.VCIRajoutANSA
				|| nature == MvtComptaMatNature.VCIRajoutCourant || nature == MvtComptaMatNature.VCIRenouvellement || nature == MvtComptaMatNature.VCIRenouvellementJugeBraguet || nature == MvtComptaMatNature.VCIRenouvellementConstitue
				)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A nature also counts as manipulation when
		/// MvtComptaMatNatureRules.EstMouvementDiversManipulation accepts its data value, so new
		/// divers-manipulation natures can match without being listed here. A Fabrication line is
		/// claimed here only after EstOperationUnitaireFabrication has rejected it.
		/// </summary>
		private static bool EstOperationUnitaireManipulation(MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, bool estAlcool)
		{
			// I)1)d) Operations unitaires ó on priorise fabrication sur manipulation car pour VCC nouveau vin on MOUVEMENT DIVERS FABRICATION avec 
			// comme operation libelle la valeur MANIPULATION (alors qu'il s'agit bien d'une fabrication sinon on a dans le cas 2 qui serait pas normal
			// vu que MANIPULATION ne fait pas bouger le vin et donc pas de cerfa)
			if ((nature == MvtComptaMatNature.Fabrication && !EstOperationUnitaireFabrication(nature, ligne, estAlcool))
				|| nature == MvtComptaMatNature.Assemblage || nature == MvtComptaMatNature.Manipulation || nature == MvtComptaMatNature.MouvementDiversManipulation || MvtComptaMatNatureRules.EstMouvementDiversManipulation(nature.GetDataValue()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Ignores the nature entirely: any line with ModeCircu Expedition counts, but only when
		/// the declarant status is RoutierNego; every other status gives false.
		/// </summary>
		private static bool EstOperationUnitaireExonerationDroits(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			return statutDeclarant == StatutDeclarantEnum.RoutierNego && ligne.ModeCircu == ModeCirculation.Expedition;
		}

		/// <summary>
		/// verification que l'operation semble unitaire pour les vin et les produits derives
		/// </summary>
		/// <param name="nature">nature de l'opération</param>
		/// <param name="ligne">la ligne à étudier</param>
		/// <returns>true si l'opération est considérée comme unitaire pour vin</returns>
		public static bool EstOperationUnitaireVinOuPdtDerive(MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, bool estVinReserve, bool estAlcool, StatutDeclarantEnum statutDeclarant)
		{
			// Short-circuit OR: evaluation stops at the first predicate that returns true, and the
			// result is false only when every predicate rejects the line. Because the result is a
			// plain boolean, the order of the chain does not change the answer; it only decides
			// which predicates run.
			return EstOperationUnitaireDocVente(nature, ligne)
				|| (EstOperationUnitaireInventaire(nature, ligne))
				|| (EstOperationUnitaireDegustation(nature, ligne))
				|| (EstOperationUnitaireEntreeVolumeProduit(nature, ligne, estVinReserve, statutDeclarant))
				|| (EstOperationUnitaireTravailAFacon(nature, estAlcool))
				|| (EstOperationUnitaireReserve(estVinReserve, statutDeclarant))
				|| (EstOperationUnitaireDRA(ligne))
				|| (EstOperationUnitaireECOUPAGE(nature))
				|| (EstOperationUnitairePerteManipulation(nature))
				|| (EstOperationUnitaireCadeau(nature, ligne))
				|| (EstOperationUnitaireRelogementVente(nature, ligne))
				|| (EstOperationUnitaireRelogementAchat(nature, ligne))
				|| (EstOperationUnitaireFabrication(nature, ligne, estAlcool))
				|| (EstOperationUnitaireReintegration(nature, ligne))
				|| EstOperationUnitaireVCI(nature)
				|| EstOperationUnitaireManipulation(nature, ligne, estAlcool)
				|| EstOperationUnitaireDistilleriePD(nature, ligne)
				|| EstOperationUnitaireAccident(nature, ligne)
				|| EstOperationUnitaireBailleur(nature)
				|| EstOperationUnitaireDocAchat(nature, ligne, statutDeclarant)
				|| EstOperationUnitaireContreEcriture(nature)
				|| EstOperationUnitaireExonerationDroits(ligne, statutDeclarant)
				;
		}

		#endregion "Regles ó verificant !EstOperationUnitaire pour vin et produit dérive (afin de classer les cas restant dans la partie entrepot)"

		#region "Donner les balises d'opérations unitaires"

		/// <summary>
		/// For VenteVin and VenteVinSortiManuel a tag is always produced. For any other nature a
		/// tag is produced only when the line is both suspended and marked SortieTaxable =
		/// CODE_OUI; otherwise the method returns 0.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireDocVente(MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (nature == MvtComptaMatNature.VenteVin || nature == MvtComptaMatNature.VenteVinSortiManuel)
			{
				// Expédition en opération unitaire *330
				if (String.IsNullOrEmpty(ligne.NrContratAchat) || statutDeclarant == StatutDeclarantEnum.ViticulteurNegociant || statutDeclarant == StatutDeclarantEnum.RoutierNego)
				{
					if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
					{
						return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A86_NegVins_VenteLocale_QTEPR_EnduitActuel, CodeBaliseEnum.A522_DocVente_ExpUE_QTEPR_EnduitActuel, CodeBaliseEnum.A762_TransportVrac_ExpUE_Qte_EnduitActuel);
					}
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A123_NegVins_VenteLocale_QTEPR_EntitreActuel, CodeBaliseEnum.A499_DocVente_ExpUE_QTEPR_EntitreActuel, CodeBaliseEnum.A761_TransportVrac_ExpUE_Qte_EntitreActuel);
				}
				// Reached only when a contract number is present and the status is neither
				// ViticulteurNegociant nor RoutierNego; the viticulteur direct-sale branch passes
				// a single candidate.
				if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A87_Viticulteurs_VenteDirect_QTEPR_EnduitActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A124_Viticulteurs_VenteDirect_QTEPR_EntitreActuel);
			}
			else
			{
				// Both comparisons ignore case. A duty-paid non-sale line, or a suspended one that
				// is not a taxable exit, falls through to 0.
				if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) && String.Equals(ligne.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A86_NegVins_VenteLocale_QTEPR_EnduitActuel, CodeBaliseEnum.A522_DocVente_ExpUE_QTEPR_EnduitActuel, CodeBaliseEnum.A762_TransportVrac_ExpUE_Qte_EnduitActuel);
				}
			}
			// 0 is not a named tag here; callers receive it when no branch matched.
			return 0;
		}

		/// <summary>
		/// The tag depends only on DetentionDroit: the nature, Sens and product type of the line
		/// play no part.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireFabrication(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				// Under suspended duty, an entry or an exit gets the three suspended candidates.
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A97_Fabrications_QTEPR_EnduitActuel, CodeBaliseEnum.A534_OperationUnitaire_Fabrication_QTEPR_EnduitActuel, CodeBaliseEnum.A768_Fabrication_Qte_EnduitActuel);
			}
			// A duty-paid fabrication gets the duty-paid codes, with no third candidate.
			return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A115_Fabrications_QTEPR_EntitreActuel, CodeBaliseEnum.A518_OperationUnitaire_Fabrication_QTEPR_EntitreActuel);
		}

		/// <summary>
		/// Losses are tagged only under suspended duty; a duty-paid loss gets 0.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitairePerte(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A94_PertesManip_Autres_QTEPR_EnduitActuel, CodeBaliseEnum.A531_OperationUnitaire_PertesManipEaux_QTEPR_EnduitActuel, CodeBaliseEnum.A767_PerteManipulation_Qte_EnduitActuel);
			}
			return 0;
		}

		/// <summary>
		/// Unlike losses, accidents are tagged under both duty regimes. Any DetentionDroit other
		/// than Suspendu, including empty, takes the duty-paid pair.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireAccident(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A99_ProdSortis_Accidents_QTEPR_EnduitActuel, CodeBaliseEnum.A535_OperationUnitaire_ProdSortis_Accidents_QTEPR_EnduitActuel, CodeBaliseEnum.A769_ProdSortis_Accidents_Qte_EnduitActuel);
			}
			return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A127_ProdSortis_Accidents_QTEPR_EntitreActuel, CodeBaliseEnum.A501_OperationUnitaire_ProdSortis_Accidents_QTEPR_EntitreActuel);
		}

		/// <summary>
		/// Both branches pass three candidates, so a gift is tagged whichever regime applies.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireCadeau(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A103_ProdSortis_CadeauxDonANS_QTEPR_EnduitActuel, CodeBaliseEnum.A529_OperationUnitaire_CadeauxDonANS_QTEPR_EnduitActuel, CodeBaliseEnum.A765_CadeauxDonANS_Qte_EnduitActuel);
			}
			return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A125_ProdSortis_CadeauxDonANS_QTEPR_EntitreActuel, CodeBaliseEnum.A503_OperationUnitaire_CadeauxDonANS_QTEPR_EntitreActuel, CodeBaliseEnum.A757_CadeauxDonANS_Qte_EntitreActuel);
		}

		/// <summary>
		/// Returns A131 directly without going through DonnerBaliseUnitaireRNV, so the declarant
		/// status has no effect. A non-suspended line gets 0.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireBailleur(DRMBalanceIterationBALAN ligne)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return CodeBaliseEnum.A131_VinsLouesOuVendus_LiberesDuBailleur_QTEPR_Enduit;
			}
			return 0;
		}

		/// <summary>
		/// The test here is on Acquitte rather than Suspendu, so any other DetentionDroit value
		/// (Suspendu, empty or unknown) takes the suspended codes. In each branch an Entree line
		/// takes the first triple and any other Sens the second.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireContreEcriture(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
			{
				if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A129_RectificationsComptaMat_Acquittees_Sorties_QTEPR_EntitreActuel, CodeBaliseEnum.A498_OperationUnitaire_ContreEcritures_Acquittees_Sorties_QTEPR_EntitreActuel, CodeBaliseEnum.A742_ContreEcritures_Acquittees_Sorties_Qte_EntitreActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A130_RectificationsComptaMat_Acquittees_Entrees_QTEPR_EntitreActuel, CodeBaliseEnum.A504_OperationUnitaire_ContreEcritures_Acquittees_Entrees_QTEPR_EntitreActuel, CodeBaliseEnum.A756_ContreEcritures_Acquittees_Entrees_Qte_EntitreActuel);
			}
			else
			{
				if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A132_RectificationsComptaMat_Suspendues_Sorties_QTEPR_EnduitActuel, CodeBaliseEnum.A551_OperationUnitaire_ContreEcritures_Suspendues_Sorties_QTEPR_EnduitActuel, CodeBaliseEnum.A755_ContreEcritures_Suspendues_Sorties_Qte_EnduitActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A135_RectificationsComptaMat_Suspendues_Entrees_QTEPR_EnduitActuel, CodeBaliseEnum.A552_OperationUnitaire_ContreEcritures_Suspendues_Entrees_QTEPR_EnduitActuel, CodeBaliseEnum.A774_ContreEcritures_Suspendues_Entrees_Qte_EnduitActuel);
			}
		}

		/// <summary>
		/// The first candidate is null in both branches, so DonnerBaliseUnitaireRNV receives no
		/// code for that position. A line that is not Acquitte, including a suspended one, takes
		/// the A506/A747 pair.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireDocAchat(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
			{
				return DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.A492_OperationUnitaire_Reception_QTEPR_EntitreActuel, CodeBaliseEnum.A741_ReceptionVrac_Qte_EntitreActuel);
			}
			return DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.A506_OperationUnitaire_ReceptionAnglais_QTEPR_EntitreActuel, CodeBaliseEnum.A747_ReceptionExterieureEnAnglais_Qte_EntitreActuel);
		}

		/// <summary>
		/// Only suspended lines are tagged. When EstProduitDeriveDRA accepts the line's
		/// ProduitDerive, the first candidate is A102 rather than A98; the second and third
		/// candidates are the same in both cases.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireDistilleriePD(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				if (EstProduitDeriveDRA(ligne.ProduitDerive))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A102_ProdSortis_ProduitPurVendu_QTEPR_EnduitActuel, CodeBaliseEnum.A537_OperationUnitaire_ProdSortis_ProduitPur_QTEPR_EnduitActuel, CodeBaliseEnum.A770_ProdSortis_ProduitPurVendu_Qte_EnduitActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A98_ExpDirecte_ProduitPurVendu_QTEPR_EnduitActuel, CodeBaliseEnum.A537_OperationUnitaire_ProdSortis_ProduitPur_QTEPR_EnduitActuel, CodeBaliseEnum.A770_ProdSortis_ProduitPurVendu_Qte_EnduitActuel);
			}
			return 0;
		}

		/// <summary>
		/// Four outcomes, two candidates each, are chosen by regime (Suspendu or not) and by Sens
		/// (Entree or not). Example: a duty-paid line whose Sens is not Entree yields A128/A502.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireRelogement(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A81_BailleurAchat_RelogementEntree_QTEPR_EnduitActuel, CodeBaliseEnum.A516_OperationUnitaire_RelogementVrac_Sortie_QTEPR_EnduitActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A101_BailleurVente_RelogementSortie_QTEPR_EnduitActuel, CodeBaliseEnum.A536_OperationUnitaire_RelogementVrac_Entree_QTEPR_EnduitActuel);
			}
			else
			{
				if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A121_Entrep_VinsLouesOuAchetees_RelogementEntree_QTEPR_EntitreActuel, CodeBaliseEnum.A494_OperationUnitaire_RelogementVrac_Sortie_QTEPR_EntitreActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A128_Entrep_VinsLouesOuVendues_RelogementSortie_QTEPR_EntitreActuel, CodeBaliseEnum.A502_OperationUnitaire_RelogementVrac_Entree_QTEPR_EntitreActuel);
			}
		}

		/// <summary>
		/// Manipulation is tagged only under suspended duty, with two candidates; duty-paid lines
		/// get 0.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireManipulation(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A82_Manipulations_QTEPR_EnduitActuel, CodeBaliseEnum.A517_OperationUnitaire_Manipulation_QTEPR_EnduitActuel);
			}
			return 0;
		}

		/// <summary>
		/// Lees from harvest are tagged only under suspended duty; any other DetentionDroit gives
		/// 0.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireRecolteLies(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A118_VoletE_Vinification_Douzeval_QTEPR_EnduitActuel, CodeBaliseEnum.A521_OperationUnitaire_Vinification_Douze_QTEPR_EnduitActuel);
			}
			return 0;
		}

		/// <summary>
		/// Under suspended duty the choice follows ligne.AvecCompensation and ignores Sens.
		/// Otherwise it follows Sens, and a non-Entree line passes null as its first candidate.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireReintegration(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				if (ligne.AvecCompensation)
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A78_ReintegrationCompensee_QTEPR_EnduitActuel, CodeBaliseEnum.A513_OperationUnitaire_ReintegrationCompensee_QTEPR_EnduitActuel, CodeBaliseEnum.A751_ReintegrationEnduitActuel_CompenseePhysiquement_Qte_EnduitActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A77_ReintegrationNonCompensee_QTEPR_EnduitActuel, CodeBaliseEnum.A512_OperationUnitaire_ReintegrationNonCompensee_QTEPR_EnduitActuel, CodeBaliseEnum.A750_ReintegrationEnduitActuel_NonCompensee_Qte_EnduitActuel);
			}
			else
			{
				if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A120_Entrep_Reintegration_QTEPR_EntitreActuel, CodeBaliseEnum.A497_OperationUnitaire_Reintegration_QTEPR_EntitreActuel, CodeBaliseEnum.A745_Reintegration_Qte_EntitreActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, null, CodeBaliseEnum.A499_DocVente_ExpUE_QTEPR_EntitreActuel, CodeBaliseEnum.A760_ReintegrationCompensee_Qte_EntitreActuel);
			}
		}

		/// <summary>
		/// Only the direction matters here: an Entree line is an inventory surplus, and any other
		/// Sens, including null or empty, is treated as a shortfall. Both helpers receive the same
		/// arguments.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireInventaire(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
			{
				return DonnerBaliseOperationUnitaireExcedentInventaire(ligne, statutDeclarant);
			}
			else
			{
				return DonnerBaliseOperationUnitaireManquantInventaire(ligne, statutDeclarant);
			}
		}

		/// <summary>
		/// Returns codes directly, with no declarant status involved, and only for suspended lines.
		/// For wine, an Entree line is tagged by its nature: estFamilleVCI changes the result only
		/// for VCIPrelevement (A71 instead of A70). A non-Entree wine line is tagged only for the
		/// two renouvellement natures (A88). For a derived product, only DeCantine or FOD is
		/// tagged: A85 on entry, A102 otherwise. Example: a suspended wine Entree with
		/// VCIRenouvellementConstitue matches no Entree case and ends at 0.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireVCI(MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, bool estFamilleVCI)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				if (String.Equals(ligne.TypeMvtProduit, MvtComptaMatType.Vin.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
					{
						if (nature == MvtComptaMatNature.VCIPrelevement)
						{
							if (estFamilleVCI)
							{
								return CodeBaliseEnum.A71_VCI_Prelevement_QTEPR_EnduitActuel;
							}
							return CodeBaliseEnum.A70_VCI_Prelevement_QTEPR_EnduitActuel;
						}
						else if (nature == MvtComptaMatNature.VCIRajoutANSA)
						{
							return CodeBaliseEnum.A70_VCI_Prelevement_QTEPR_EnduitActuel;
						}
						else if (nature == MvtComptaMatNature.VCIRenouvellement)
						{
							return CodeBaliseEnum.A73_VCI_Renouvellement_QTEPR_EnduitActuel;
						}
						else if (nature == MvtComptaMatNature.VCIRajoutCourant)
						{
							return CodeBaliseEnum.A72_VCI_RajoutVinCourant_QTEPR_EnduitActuel;
						}
					}
					else if (nature == MvtComptaMatNature.VCIRenouvellementJugeBraguet || nature == MvtComptaMatNature.VCIRenouvellementConstitue)
					{
						return CodeBaliseEnum.A88_VCIARendre_GainsDemandes_QTEPR_EnduitActuel;
					}
				}
				else if (String.Equals(ligne.TypeMvtProduit, MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					// Any other derived product, or a product type that is neither Vin nor
					// ProduitDerive, falls through to 0.
					if (String.Equals(ligne.ProduitDerive, ProduitDerive.DeCantine.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
						 String.Equals(ligne.ProduitDerive, ProduitDerive.FOD.GetDataValue(), StringComparison.OrdinalIgnoreCase))
					{
						if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
						{
							return CodeBaliseEnum.A85_UOPdtDerive_AutresEntrees_QTEPR_EnduitActuel;
						}
						return CodeBaliseEnum.A102_ProdSortis_ProduitPurVendu_QTEPR_EnduitActuel;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Harvest is tagged only under suspended duty, with three candidates.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireRecolte(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A68_OperationUnitaire_Recolte_QTEPR_EnduitActuel, CodeBaliseEnum.A505_OperationUnitaire_Recolte_QTEPR_EnduitActuel, CodeBaliseEnum.A746_Recolte_Qte_EnduitActuel);
			}
			return 0;
		}

		/// <summary>
		/// Under suspended duty, an Entree line takes the taking-from-reserve codes (A69/A507) and
		/// any other Sens takes the adding-to-reserve codes (A91/A526). A duty-paid line gets 0.
		/// </summary>
		private static CodeBaliseEnum DonnerBaliseOperationUnitaireReserve(DRMBalanceIterationBALAN ligne, StatutDeclarantEnum statutDeclarant)
		{
			if (String.Equals(ligne.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				if (String.Equals(ligne.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A69_OperationUnitaire_PrelevementStockReserve_QTEPR_EnduitActuel, CodeBaliseEnum.A507_OperationUnitaire_PrelevementStockReserve_QTEPR_EnduitActuel);
				}
				return DonnerBaliseUnitaireRNV(statutDeclarant, CodeBaliseEnum.A91_OperationUnitaire_RajoutStockReserve_QTEPR_EnduitActuel, CodeBaliseEnum.A526_OperationUnitaire_RajoutStockReserve_QTEPR_EnduitActuel);
			}
			return 0;
		}

		#endregion "Donner les balises d'opérations unitaires"
	}
}
