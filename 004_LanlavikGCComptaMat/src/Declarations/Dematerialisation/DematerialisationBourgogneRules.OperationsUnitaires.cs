/*
 * Builds Bourgogne dematerialisation unit operations from balance movement lines and sorts those
 * lines into families of operations. AjouterOperationUnitaire works out product flags from the
 * VinAlc and asks DonnerBaliseOperationUnitaire for a tag. It then creates the operation and
 * stamps the balance line with its fiscal label, tag and CIEL label. Finally it either appends the
 * operation to the holding account or merges it into a matching existing one. The Est...
 * predicates test the movement nature together with the line's detention right, direction, derived
 * product, relogement and taxable-exit fields. Several call one another so that families exclude
 * each other: for example, gifts are removed from tastings and from sales documents.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	/// <summary>Rêgles de spécifiques à la dématérialisation : Bourgogne</summary>
	public static partial class DematerialisationBourgogneRules
	{
		#region car:OPERATION_UNITAIRE

		/// <summary>
		/// Sert pour la dématérialisation Bourgogne. Permet de créer une opération unitaire dans le compte de détention pour une ligne de mouvement de la balance
		/// Le regroupement des opérations se fait comme suit : 
		/// - Si une opération existante est d'un type différent, les volumes signés se compensent :
		///		- l'opération existante est supprimée si le solde est nul
		///		- sinon son type et sa catégorie sont recalculés selon le signe du solde
		/// Sinon on regroupe les opérations unitaires entre elles
		/// </summary>
		/// <param name="ligne">La ligne de mouvement de balan</param>
		/// <param name="natureLigne">La nature de l'opération</param>
		/// <param name="compteDetentionACompleter">Le compte où créer l'opération unitaire</param>
		/// <param name="estControleParametres">Indique si l'on doit effectuer les contrôle sur les paramètres, ou si c'est déjà fait par un autre traitement</param>
		/// <param name="dtFinDeclaration">Date de fin de la déclaration saisie par l'utilisateur</param>
		/// <param name="nbDecimalesTav">le nombre de décimales de titrage alcoolique volumique</param>
		/// <param name="nbDecimalesVolumes">le nombre de décimales des volumes</param>
		/// <param name="vinAlc">le produit de la ligne</param>
		/// <param name="entrFisc">l'entropart fiscal du lot</param>
		/// <param name="rapportErreur">le rapport d'erreur où enregistrer les erreurs de dématérialisation</param>
		/// <param name="fournisseurDonnees">Le fournisseur des données du compte rendu</param>
		private static BusinessResult AjouterOperationUnitaire(DRMBalanceIterationBALAN ligne, Parametre.ParametreCst.MvtComptaMatNature natureLigne,
			Bourgogne.DRMDematVinCompte compteDetentionACompleter, bool estControleParametres, DateTime dtFinDeclaration, int nbDecimalesTav, int nbDecimalesVolumes,
			Parametre.VinAlc vinAlc, Parametre.EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			// The three product flags stay false when vinAlc is null, so a line without a product
			// reaches DonnerBaliseOperationUnitaire with all of them false.
			var resultat = new BusinessResult();
			var estVinDeBasePourEffervescent = false;
			var estVinEffervescent = false;
			var estMPAF = false;
			if (vinAlc != null)
			{
				// The flag is set when the fiscal label is either of the two raw-material labels
				// recognised by VinAlcRules, the alcohol one or the spirits one.
				estMPAF = VinAlcRules.EstLibelleFiscalMatieresPremieresAlcools(vinAlc.DematLibelleFiscal)
					|| VinAlcRules.EstLibelleFiscalMatieresPremieresSpiritueux(vinAlc.DematLibelleFiscal);
				if (vinAlc.TypeVinAlcId.HasValue)
				{
					estVinDeBasePourEffervescent = VinAlcRules.EstVinDeBasePourEfferscent(vinAlc.TypeVinAlcId.Value);
					// The sparkling test runs only when the wine is not a base wine for sparkling,
					// so at most one of the two flags ends up true.
					if (!estVinDeBasePourEffervescent)
					{
						estVinEffervescent = VinAlcRules.EstVinEffervescent(vinAlc.TypeVinAlcId.Value);
					}
				}
			}

			// entrFisc is dereferenced here without a null check, so callers must pass a fiscal
			// entity; vinAlc may be null, and then the VCI flag is false.
			var codeBalise = DonnerBaliseOperationUnitaire(ligne, natureLigne,
				EstVinDeReserve(vinAlc), vinAlc != null && vinAlc.EstFamilleVCI, estVinDeBasePourEffervescent, estVinEffervescent, estMPAF, entrFisc.StatutDeclarant);
			if (vinAlc != null)
			{
				// The fiscal label is written on the line before the operation is created, so the
				// line already carries it when passed to CreerDRMDematVinDRMOperationUnitaire;
				// without a product, the line keeps its current LibFiscal.
				ligne.LibFiscal = DonnerLibelleFiscal(vinAlc, ligne.TypeContenant);
			}

			var operationUnitaireCreeResult = CreerDRMDematVinDRMOperationUnitaire(ligne, codeBalise, estControleParametres, dtFinDeclaration, nbDecimalesTav,
				nbDecimalesVolumes, fournisseurDonnees, entrFisc, rapportErreur);
			resultat.Merge(operationUnitaireCreeResult);
			// A failed creation, or a successful one that yields no operation, stops here: nothing
			// is added to the account and CodeBalise is left untouched.
			if (!resultat.IsSuccess || operationUnitaireCreeResult.Value == null)
			{
				return resultat;
			}
			// The tag is stored on the line only once an operation exists for it.
			ligne.CodeBalise = codeBalise;

			var resultLibelleCIEL = DonnerLibelleCiel(operationUnitaireCreeResult.Value.Produit, vinAlc, fournisseurDonnees);
			resultat.Merge(resultLibelleCIEL);
			// A CIEL label failure returns after CodeBalise has been set but before the operation
			// reaches the account.
			if (!resultat.IsSuccess)
			{
				return resultat;
			}
			ligne.LibelleCIEL = resultLibelleCIEL.Value;

			// Searches the account for an operation the new one should be merged into, passing the
			// declarant status to that search.
			var operationUnitaireExistanteARegrouper = RechercherOperationUnitaireExistante(operationUnitaireCreeResult.Value, compteDetentionACompleter, entrFisc.StatutDeclarant);
			// With no match, the new operation is appended as is and keeps its own balance lines.
			if (operationUnitaireExistanteARegrouper == null)
			{
				compteDetentionACompleter.OperationsUnitaires.Add(operationUnitaireCreeResult.Value);
				return resultat;
			}
			// Operations of different types are netted on their signed volumes. Example: signed
			// volumes of +30 and -50 sum to -20, so the existing operation becomes an exit of
			// volume 20, while +50 and -30 make it an entry of 20.
			if (operationUnitaireExistanteARegrouper.TypeOperation != operationUnitaireCreeResult.Value.TypeOperation)
			{
				// Il faut regrouper les doublons "T34 - T63"
				var volumeLigneCourante = DonnerVolumeSigneInventaire(operationUnitaireExistanteARegrouper, entrFisc.StatutDeclarant) + DonnerVolumeSigneInventaire(operationUnitaireCreeResult.Value, entrFisc.StatutDeclarant);
				// An exact zero balance cancels both: the existing operation is removed and the
				// new one is never added.
				if (volumeLigneCourante == decimal.Zero)
				{
					compteDetentionACompleter.OperationsUnitaires.Remove(operationUnitaireExistanteARegrouper);
				}
				else
				{
					if (volumeLigneCourante < decimal.Zero)
					{
						// The replacement type depends on whether the line is held under suspended
						// duties; the candidate types are handed with the declarant status to
						// DonnerTypeOperation, and its Value is used directly.
						if (String.Equals(ligne.DetentionDroit, Parametre.ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
						{
							operationUnitaireExistanteARegrouper.TypeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant,
								Bourgogne.TypeOperation.Logement_T69_Vin_sant__T72_Vin_suspendu,
								Bourgogne.TypeOperation.Sortie_pour_pertes_T96_Vin_sant__T130_Vin_suspendu).Value;
						}
						else
						{
							operationUnitaireExistanteARegrouper.TypeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant,
								Bourgogne.TypeOperation.Sortie_VCI_Apurement_de_deficit_T51_Vin_acquitte__T103_Vin_suspendu,
								Bourgogne.TypeOperation.Log_Apurt_Vinif_Degust_Distil_Cadeau_T48_Vin_accidents__T144_Vin_accidents,
								Bourgogne.TypeOperation.Sortie_Apurement_de_deficit_Autres).Value;
						}
						// A negative net is always recorded in the exit category.
						operationUnitaireExistanteARegrouper.CategorieOperation = Bourgogne.CategorieOperation.SORTIE;
					}
					else
					{
						if (String.Equals(ligne.DetentionDroit, Parametre.ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
						{
							operationUnitaireExistanteARegrouper.TypeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant,
								Bourgogne.TypeOperation.Entree_export_tiers_T27_Vin_acquitte__T96_Vin_suspendu,
								Bourgogne.TypeOperation.Entree_VICODEF_apres_logement_T62_Vin_sant__T69_Vin_suspendu,
								Bourgogne.TypeOperation.Entree_Reintegration_Vin_suspendu_Autres).Value;
						}
						else
						{
							operationUnitaireExistanteARegrouper.TypeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant,
								Bourgogne.TypeOperation.Entree_Apurement_de_surplus_T34_Vin_acquitte__T48_Vin_accidents,
								Bourgogne.TypeOperation.Sortie_dans_le_VCI_T58_Vin_accidents__T77_Vin_accidents,
								Bourgogne.TypeOperation.Entree_Apurement_de_surplus_Autres).Value;
						}
						// A positive net is recorded in the entry category.
						operationUnitaireExistanteARegrouper.CategorieOperation = Bourgogne.CategorieOperation.ENTREE;
					}
					// The volume is stored unsigned, and the category carries the direction.
					operationUnitaireExistanteARegrouper.Volume = Math.Abs(volumeLigneCourante);
				}
			}
			else
			{
				//Sinon, on regroupe comme d'habitude
				operationUnitaireExistanteARegrouper.Volume += operationUnitaireCreeResult.Value.Volume;
				// For operations of the same type, volumes and supplied capsules are added, so
				// lines of 10 and 15 merge into 25.
				operationUnitaireExistanteARegrouper.NbCapsulesFournies += operationUnitaireCreeResult.Value.NbCapsulesFournies;
				// The Specified flag follows the summed capsule count, so a zero total is marked
				// as not specified.
				operationUnitaireExistanteARegrouper.NbCapsulesFourniesSpecified = operationUnitaireExistanteARegrouper.NbCapsulesFournies != 0;
				// The observations of both operations are combined through
				// DematerialisationRules.CompleterObservations rather than overwritten.
				operationUnitaireExistanteARegrouper.Observation = DematerialisationRules.CompleterObservations(operationUnitaireExistanteARegrouper.Observation, operationUnitaireCreeResult.Value.Observation);
			}

			// This runs after every merge branch, netted ones included: the new operation's
			// balance lines are appended to the existing operation, whose list is created on first
			// use.
			if (operationUnitaireCreeResult.Value.MvtsBalance != null)
			{
				if (operationUnitaireExistanteARegrouper.MvtsBalance == null)
				{
					operationUnitaireExistanteARegrouper.MvtsBalance = new List<DRMBalanceIterationBALAN>();
				}
				operationUnitaireExistanteARegrouper.MvtsBalance.AddRange(operationUnitaireCreeResult.Value.MvtsBalance);
			}

			return resultat;
		}

		/// <summary>
		/// Returns true for product entries and returns, and for a few suspended-duty movements
		/// identified by the line's NatureMvt text. These are wine bought under suspension for NM
		/// or NE declarants, and the distillation or private-entry movements for NE only. Any of
		/// these is then rejected if it counts as reserve wine. Example: an NE line of reserve wine
		/// still passes, because EstOperationUnitaireReserve is false for NE.
		/// </summary>
		private static bool EstOperationUnitaireEntreeVolumeProduit(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, bool estVinReserve, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant)
		{
			switch (nature)
			{
				case Parametre.ParametreCst.MvtComptaMatNature.EntreeProduit:
				case Parametre.ParametreCst.MvtComptaMatNature.RetourProduit:
					break;
				default:
					// This branch reads ligne.NatureMvt rather than the nature argument, comparing
					// it case-insensitively with the enum's data value.
					if ((statutDeclarant == Parametre.ParametreCst.StatutDeclarantEnum.NM || statutDeclarant == Parametre.ParametreCst.StatutDeclarantEnum.NE)
						&& String.Equals(ligne.DetentionDroit, Parametre.ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
						&& String.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatNature.AchatVinSuspendu), StringComparison.OrdinalIgnoreCase))
					{
						break;
					}
					if (statutDeclarant == Parametre.ParametreCst.StatutDeclarantEnum.NE
						&& String.Equals(ligne.DetentionDroit, Parametre.ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
						&& (String.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatNature.FabricationDistillationDistillatActualise), StringComparison.OrdinalIgnoreCase)
							|| String.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatNature.EntreeParticulierVinSuspendu), StringComparison.OrdinalIgnoreCase)))
					{
						break;
					}
					// Every other nature is not a product entry.
					return false;
			}
			return !EstOperationUnitaireReserve(estVinReserve, statutDeclarant);
		}

		/// <summary>
		/// Reserve wine counts as a reserve operation only outside the NE status: reserve with NM
		/// gives true, reserve with NE gives false.
		/// </summary>
		private static bool EstOperationUnitaireReserve(bool estVinReserve, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant)
		{
			return estVinReserve && statutDeclarant != Parametre.ParametreCst.StatutDeclarantEnum.NE;
		}

		/// <summary>
		/// Requires a product movement whose derived product is VinDoux or Mistelle.
		/// </summary>
		private static bool EstOperationUnitaireDRA(DRMBalanceIterationBALAN ligne)
		{
			return String.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase)
				&& EstProduitDeriveDRA(ligne.ProduitDerive);
		}
		private static bool EstOperationUnitaireECOUPAGE(Parametre.ParametreCst.MvtComptaMatNature nature)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.Coupage;
		}

		/// <summary>
		/// Matches plain inventory lines, plus inventory deficits held with duties paid. A deficit
		/// under suspended duties goes to EstOperationUnitaireAccident instead, and a deficit with
		/// any other detention value matches neither.
		/// </summary>
		private static bool EstOperationUnitaireInventaire(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.Inventaire
					|| (nature == Parametre.ParametreCst.MvtComptaMatNature.DeficitInventaire
				 && String.Equals(ligne.DetentionDroit, Parametre.ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase)); // => T31, attention il s'agit d'un déficit
		}

		/// <summary>
		/// The two sparkling-purchase natures count here only for alcohol; for other products
		/// EstOperationUnitaireFabrication takes them, so the two predicates split them on
		/// estAlcool.
		/// </summary>
		private static bool EstOperationUnitaireTravailAFacon(Parametre.ParametreCst.MvtComptaMatNature nature, bool estAlcool)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.RetourTravailFacon
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.AchatTravailFacon
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.TrfrAchatFilieresoeuvre
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.TRCAchatFilieresoeuvre
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.RetourDeTRF
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.TRFachatenTrait
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.AchatOeuvreTRF
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.TrfeChatIntialïsé
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.TrfeChatIntialïséActionnaire
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.AchatPourPriseMousseCithareRestituée
					|| (estAlcool && (nature == Parametre.ParametreCst.MvtComptaMatNature.AchatvrgeCithareprisemouMob || nature == Parametre.ParametreCst.MvtComptaMatNature.EntréeVrgTransferEntitédéclarant));
		}

		/// <summary>
		/// Besides the listed natures, this also matches any nature whose data value
		/// MvtComptaMatNatureRules recognises as a miscellaneous handling movement.
		/// </summary>
		private static bool EstOperationUnitairePerteManipulation(Parametre.ParametreCst.MvtComptaMatNature nature)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.PerteCoulage
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.PerteCoulageMobilise
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.PerteManipulation
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.TransportInterne
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.ProductionDeFirst
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.PrisemoussecithareMob
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.MouvementDiversdeManipulation
					|| Parametre.MvtComptaMatNatureRules.EstMouvementDiversManipulation(EnumHelper.GetDataValue(nature));
		}

		/// <summary>
		/// Matches an inventory deficit under suspended duties; the duty-paid deficit belongs to
		/// EstOperationUnitaireInventaire.
		/// </summary>
		private static bool EstOperationUnitaireAccident(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.DeficitInventaire
					&& String.Equals(ligne.DetentionDroit, Parametre.ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase); // => T51 en négatif
		}

		/// <summary>
		/// First excludes relogement sales, gifts, EstOperationUnitaireBailleur lines with a
		/// taxable exit and TrfeChatIntialïséActionnaire. It then accepts sales, outgoing
		/// TravailFacon lines or any taxable exit. Example: a sale with no price is a gift and
		/// returns false.
		/// </summary>
		private static bool EstOperationUnitaireDocVente(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return !EstOperationUnitaireRelogementVente(nature, ligne)
					&& !EstOperationUnitaireCadeau(nature, ligne)
					&& !(
					(EstOperationUnitaireBailleur(nature) && String.Equals(ligne.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
					|| nature == Parametre.ParametreCst.MvtComptaMatNature.TrfeChatIntialïséActionnaire
					)
					&& (nature == Parametre.ParametreCst.MvtComptaMatNature.Commercialisation
					|| (nature == Parametre.ParametreCst.MvtComptaMatNature.TravailFacon && String.Equals(ligne.Sens, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
					|| String.Equals(ligne.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)); // => T58
		}
		private static bool EstOperationUnitaireContreEcriture(Parametre.ParametreCst.MvtComptaMatNature nature)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.ContreEcritureAchat;
		}

		/// <summary>
		/// NM declarants exclude relogement purchases, NE declarants do not, and every other status
		/// returns false.
		/// </summary>
		private static bool EstOperationUnitaireDocAchat(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant)
		{
			if (statutDeclarant == Parametre.ParametreCst.StatutDeclarantEnum.NM)
			{
				return (EstOperationUnitaireRelogementAchat(nature, ligne) == false
						&& (nature == Parametre.ParametreCst.MvtComptaMatNature.AchatVinEnDroit || nature == Parametre.ParametreCst.MvtComptaMatNature.VinSansDroitsPayesAchat)); // => T27
			}
			else if (statutDeclarant == Parametre.ParametreCst.StatutDeclarantEnum.NE)
			{
				return nature == Parametre.ParametreCst.MvtComptaMatNature.AchatVinEnDroit || nature == Parametre.ParametreCst.MvtComptaMatNature.VinSansDroitsPayesAchat;
			}
			return false;
		}

		/// <summary>
		/// By operator precedence, this matches a sale whose price is null or zero, or a
		/// Degustation marked as a taxable exit; DegustationPro never counts as a gift.
		/// </summary>
		private static bool EstOperationUnitaireCadeau(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return (nature == Parametre.ParametreCst.MvtComptaMatNature.Commercialisation && ligne.PrixVente.GetValueOrDefault() == decimal.Zero)
				|| (nature == Parametre.ParametreCst.MvtComptaMatNature.Degustation) && String.Equals(ligne.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
		}

		private static bool EstOperationUnitaireBailleur(Parametre.ParametreCst.MvtComptaMatNature nature)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.DonationOuVenteALaMetairie;
		}

		/// <summary>
		/// Matches a relogement line that is a sale or an outgoing TravailFacon. Regardless of the
		/// relogement flag, it also matches any outgoing line whose NatureMvt is the
		/// VinSansDroitsPaye__AchatVinSansDroitsPaye data value.
		/// </summary>
		private static bool EstOperationUnitaireRelogementVente(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return String.Equals(ligne.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
				&& (nature == Parametre.ParametreCst.MvtComptaMatNature.Commercialisation
					|| (nature == Parametre.ParametreCst.MvtComptaMatNature.TravailFacon && String.Equals(ligne.Sens, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase)))
				|| (String.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatNature.VinSansDroitsPaye__AchatVinSansDroitsPaye), StringComparison.OrdinalIgnoreCase)
					&& String.Equals(ligne.Sens, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase)); // => T58
		}

		/// <summary>
		/// Mirrors the sale test for incoming lines. It matches relogement lines that are
		/// purchases, total internal-transport reintegrations or incoming TravailFacon, plus any
		/// incoming line with the VinSansDroitsPaye__AchatVinSansDroitsPaye nature.
		/// </summary>
		private static bool EstOperationUnitaireRelogementAchat(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return (String.Equals(ligne.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
					&& (nature == Parametre.ParametreCst.MvtComptaMatNature.AchatVinEnDroit
						|| nature == Parametre.ParametreCst.MvtComptaMatNature.ReintTransportInterneTotalAvecRechargement
						|| (nature == Parametre.ParametreCst.MvtComptaMatNature.TravailFacon && String.Equals(ligne.Sens, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase)))) // => T27
					|| (String.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatNature.VinSansDroitsPaye__AchatVinSansDroitsPaye), StringComparison.OrdinalIgnoreCase)
						&& String.Equals(ligne.Sens, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase));
		}
		/// <summary>
		/// A null or empty code returns false before any comparison.
		/// </summary>
		private static bool EstProduitDeriveDRA(string codeProduitDerive)
		{
			return !String.IsNullOrEmpty(codeProduitDerive)
				&& (String.Equals(codeProduitDerive, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.VinDoux), StringComparison.OrdinalIgnoreCase)
					|| String.Equals(codeProduitDerive, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.Mistelle), StringComparison.OrdinalIgnoreCase));
		}
		/// <summary>
		/// CreationEntiteRectificationRecoltes counts only on a product line whose derived product
		/// is VinTranquille.
		/// </summary>
		private static bool EstOperationUnitaireRecolteLies(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.CreationEntiteRectificationRecoltes
				&& String.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase)
				&& String.Equals(ligne.ProduitDerive, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.VinTranquille), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Taxable Degustation lines go to the gift family, so they return false here.
		/// </summary>
		private static bool EstOperationUnitaireDegustation(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return (nature == Parametre.ParametreCst.MvtComptaMatNature.Degustation || nature == Parametre.ParametreCst.MvtComptaMatNature.DegustationPro)
				&& !EstOperationUnitaireCadeau(nature, ligne);
		}


		/// <summary>
		/// EntreeParticulierVinSuspendu counts as fabrication only when the line is outgoing.
		/// </summary>
		private static bool EstOperationUnitaireFabrication(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne, bool estAlcool)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.FabricationDistillationDistillatActualise || nature == Parametre.ParametreCst.MvtComptaMatNature.ActualisationDistillation
				|| ((nature == Parametre.ParametreCst.MvtComptaMatNature.AchatvrgeCithareprisemouMob || nature == Parametre.ParametreCst.MvtComptaMatNature.EntréeVrgTransferEntitédéclarant) && !estAlcool)
				|| (nature == Parametre.ParametreCst.MvtComptaMatNature.EntreeParticulierVinSuspendu && String.Equals(ligne.Sens, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// This overload tests a single nature and ignores relogement; the two-argument overload
		/// also accepts the total variant and excludes relogement lines.
		/// </summary>
		private static bool EstOperationUnitaireReintegration(Parametre.ParametreCst.MvtComptaMatNature nature)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.ReintTransportInterneAvecRechargement;
		}

		/// <summary>
		/// Example: a total reintegration whose Relogement equals the yes code is a relogement
		/// purchase, and is therefore false here.
		/// </summary>
		private static bool EstOperationUnitaireReintegration(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return (nature == Parametre.ParametreCst.MvtComptaMatNature.ReintTransportInterneAvecRechargement || nature == Parametre.ParametreCst.MvtComptaMatNature.ReintTransportInterneTotalAvecRechargement)
			   && !EstOperationUnitaireRelogementAchat(nature, ligne) && !EstOperationUnitaireRelogementVente(nature, ligne);
		}

		/// <summary>
		/// Matches SorPDRec directly, or a sale of a product line whose derived product is
		/// VinTranquille, Petillant or a DRA derivative.
		/// </summary>
		private static bool EstOperationUnitaireDistilleriePD(Parametre.ParametreCst.MvtComptaMatNature nature, DRMBalanceIterationBALAN ligne)
		{
			return nature == Parametre.ParametreCst.MvtComptaMatNature.SorPDRec
				|| (nature == Parametre.ParametreCst.MvtComptaMatNature.Commercialisation && String.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase)
					&& (String.Equals(ligne.ProduitDerive, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.VinTranquille), StringComparison.OrdinalIgnoreCase)
						|| String.Equals(ligne.ProduitDerive, EnumHelper.GetDataValue(Parametre.ParametreCst.ProduitDerive.Petillant), StringComparison.OrdinalIgnoreCase)
						|| EstProduitDeriveDRA(ligne.ProduitDerive)));
		}
		#endregion
	}
}
