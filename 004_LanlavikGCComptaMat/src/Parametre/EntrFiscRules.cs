/*
 * Gathers stateless rules about a fiscal warehouse: the capsule payment and exit modes derived
 * from its settings, display labels built from its address and excise numbers, checks that reject
 * changes to capsule settings or missing guarantee data, and tests on its declarant status and a
 * Corsican postal code. Several rules build on one another: SortieCapsule falls back to
 * PaiementCapsule, AfficherColonneDetention calls PaiementCapsule, and ComptaMatParDetention wraps
 * AfficherColonneDetention. The negociant-or-apposition test reuses the recoltant and apposition
 * tests. Violations go to a BusinessResult, either a new one handed back or one the caller passes
 * in.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;
using System;

namespace Lanlavik.GC.ComptaMat.Parametre
{
	public static class EntrFiscRules
	{
		/// <summary>
		/// Two-character prefix that CodePostalCorse compares, ordinally, with the start of a
		/// postal code.
		/// </summary>
		private const string CODEPOSTAL_CORSE = "20";

		public static ParametreCst.InscrPertesComptaMatEnum InscriptionPertesComptaMat(EntrFisc entrFisc, ParamRegion paramRegion)
		{
			Requires.NotNull<ParamRegion>(paramRegion, "paramRegion");
			// The warehouse's forced setting is used only when the region forces parameters;
			// otherwise entrFisc is never checked and may be null.
			if (paramRegion.ForceParametres)
			{
				Requires.NotNull<EntrFisc>(entrFisc, "entrFisc");
				return entrFisc.PRInscrPerteForce;
			}
			return paramRegion.InscrPertesComptaMat;
		}

		/// <summary>
		/// Retourner le mode de paiement pour le type de paiement de la capsule passé en paramètre
		/// </summary>
		/// <param name="typeCapsule"></param>
		/// <param name="entrFisc"></param>
		/// <returns></returns>
		public static Nullable<ParametreCst.ModePaieCapsEnum> PaiementCapsule(ParametreCst.TypeCapsuleEnum typeCapsule,
			EntrFisc entrFisc)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			Nullable<ParametreCst.ModePaieCapsEnum> modePaie = null;

			// HorsAgree always pays by RemiseDirecte whatever the warehouse says;
			// PersonnaliseeVPacle and any unlisted type give null.
			switch (typeCapsule)
			{
				case ParametreCst.TypeCapsuleEnum.BanaleAgree:
					modePaie = entrFisc.ModePaieCapsBanal;
					break;
				case ParametreCst.TypeCapsuleEnum.PersonnaliseeHorsVc:
					modePaie = entrFisc.ModePaieCapsPerso;
					break;
				case ParametreCst.TypeCapsuleEnum.PersonnaliseeVPacle:
					break;
				case ParametreCst.TypeCapsuleEnum.HorsAgree:
					modePaie = ParametreCst.ModePaieCapsEnum.RemiseDirecte;
					break;
				default: break;
			}

			return modePaie;
		}

		/// <summary>
		/// Retourner le mode de paiement pour le type de sortie à utiliser pour la capsule du type passé
		/// </summary>
		/// <param name="typeCapsule"></param>
		/// <param name="entrFisc"></param>
		/// <returns></returns>
		public static Nullable<ParametreCst.ModePaieCapsEnum> SortieCapsule(ParametreCst.TypeCapsuleEnum typeCapsule,
			EntrFisc entrFisc)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			// A forced CRD with an Apposition exit turns every capsule type into APP except
			// PersonnaliseeVPacle, which goes on to PaiementCapsule and so gets null. Without that
			// forcing the result is the plain payment mode.
			if ((entrFisc.CapsCRDForce)
				&& (entrFisc.TypeSortieForceCRD == ParametreCst.TypeSortieCRD.Apposition)
				&& (typeCapsule != ParametreCst.TypeCapsuleEnum.PersonnaliseeVPacle))
			{
				return ParametreCst.ModePaieCapsEnum.APP;
			}

			return PaiementCapsule(typeCapsule, entrFisc);
		}

		/// <summary>
		/// Retourner le libellé de l'entrepôt fiscal passé en paramètre
		/// </summary>
		/// <param name="entrFisc"></param>
		/// <returns></returns>
		public static string EntrFiscLib(EntrFiscLookup entrFisc)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			// Parts are appended in the order postal code, town, excise number, CVI number, and
			// each separator is added only when something precedes it. Example: CodePostal C,
			// Ville V, NrAccise A and no NrCVI give "C V - A"; nothing at all gives "-".
			string retour = string.Empty;
			if (!String.IsNullOrEmpty(entrFisc.CodePostal))
			{
				retour = retour + entrFisc.CodePostal;
			}
			if (!String.IsNullOrEmpty(entrFisc.Ville))
			{
				retour = retour
					+ (String.IsNullOrEmpty(retour) ? string.Empty : " ")
					+ entrFisc.Ville;
			}
			if (!String.IsNullOrEmpty(entrFisc.NrAccise))
			{
				retour = retour
					+ (String.IsNullOrEmpty(retour) ? string.Empty : " - ")
					+ entrFisc.NrAccise;
			}
			if (!string.IsNullOrEmpty(entrFisc.NrCVI))
			{
				retour = retour
					+ (string.IsNullOrEmpty(retour) ? string.Empty : " - ")
					+ entrFisc.NrCVI;
			}
			if (String.IsNullOrEmpty(retour))
			{
				retour = "-";
			}
			return retour;
		}

		/// <summary>
		/// Retourner le libellé de l'entrepôt fiscal passé en paramètre
		/// </summary>
		/// <param name="entrFisc"></param>
		/// <returns></returns>
		public static string EntrFiscLib(EntrFisc entrFisc)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			// Same format as the lookup overload, but postal code and town come from
			// AdressePostale. When that address is null, only the two numbers can appear.
			string retour = string.Empty;
			if (entrFisc.AdressePostale != null && !String.IsNullOrEmpty(entrFisc.AdressePostale.CodePostal))
			{
				retour = retour + entrFisc.AdressePostale.CodePostal;
			}
			if (entrFisc.AdressePostale != null && !String.IsNullOrEmpty(entrFisc.AdressePostale.Ville))
			{
				retour = retour
					+ (String.IsNullOrEmpty(retour) ? string.Empty : " ")
					+ entrFisc.AdressePostale.Ville;
			}
			if (!String.IsNullOrEmpty(entrFisc.NrAccise))
			{
				retour = retour
					+ (String.IsNullOrEmpty(retour) ? string.Empty : " - ")
					+ entrFisc.NrAccise;
			}
			if (!string.IsNullOrEmpty(entrFisc.NrCVI))
			{
				retour = retour
					+ (string.IsNullOrEmpty(retour) ? string.Empty : " - ")
					+ entrFisc.NrCVI;
			}
			if (String.IsNullOrEmpty(retour))
			{
				retour = "-";
			}
			return retour;
		}

		/// <summary>
		/// Retourner le libellé de l'entrepôt fiscal passé en paramètre
		/// </summary>
		/// <param name="entrFisc"></param>
		/// <returns></returns>
		public static string EntrFiscLibelle(this EntrFisc entrFisc)
		{
			Requires.NotNull(entrFisc, "entrFisc");

			// This is a different format from EntrFiscLib: each address part is followed by a
			// space, then comes "(CVI / excise)" with "-" for a missing number, CVI first.
			// Example: C, V, no CVI and excise A give "C V (- / A)"; no address and no numbers
			// give "(- / -)".
			string retour = "";
			if (entrFisc.AdressePostale != null)
			{
				if (!String.IsNullOrEmpty(entrFisc.AdressePostale.CodePostal))
				{
					retour += entrFisc.AdressePostale.CodePostal + " ";
				}
				if (!String.IsNullOrEmpty(entrFisc.AdressePostale.Ville))
				{
					retour += entrFisc.AdressePostale.Ville + " ";
				}
			}
			retour += "(";
			if (!string.IsNullOrEmpty(entrFisc.NrCVI))
			{
				retour += entrFisc.NrCVI;
			}
			else
			{
				retour += "-";
			}
			retour += " / ";
			if (!string.IsNullOrEmpty(entrFisc.NrAccise))
			{
				retour += entrFisc.NrAccise;
			}
			else
			{
				retour += "-";
			}
			retour += ")";

			return retour;
		}

		/// <summary>
		/// Controler si la modification apportée à l'entrepôt fiscal est autorisée
		/// </summary>
		/// <param name="ancienEntrFisc">L'ancien entrepôt fiscal</param>
		/// <param name="nouveauEntrFisc">Le nouvel entrepôt fiscal avec les données à controler</param>
		/// <param name="br">Renvoi le message d'erreur dans le cas ou la modification n'est pas possible</param>
		static public void ControlerModificationEntrFisc(EntrFisc ancienEntrFisc, EntrFisc nouveauEntrFisc, out BusinessResult br)
		{
			Requires.NotNull(nouveauEntrFisc, "nouveauEntrFisc");
			Requires.NotNull(ancienEntrFisc, "ancienEntrFisc");

			// br is always a fresh result. The checks stop at the first differing setting, so at
			// most one violation is reported, and br stays without violations when all compared
			// settings match.
			br = new BusinessResult();

			if (nouveauEntrFisc.CapsBanalUtilisee != ancienEntrFisc.CapsBanalUtilisee)
			{
				br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps,
									BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps);
				return;
			}

			if (nouveauEntrFisc.CapsBanacUtilisee != ancienEntrFisc.CapsBanacUtilisee)
			{
				br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps,
									BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps);
				return;
			}

			if (nouveauEntrFisc.CapsPersoUtilisee != ancienEntrFisc.CapsPersoUtilisee)
			{
				br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps,
									BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps);
				return;
			}

			if (nouveauEntrFisc.ModePaieCapsBanal != ancienEntrFisc.ModePaieCapsBanal)
			{
				br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps,
									BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps);
				return;
			}

			if (nouveauEntrFisc.ModePaieCapsPerso != ancienEntrFisc.ModePaieCapsPerso)
			{
				br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps,
									BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps);
				return;
			}

			// The forced CRD flag and its exit type are compared together and share the same
			// violation.
			if (nouveauEntrFisc.CapsCRDForce != ancienEntrFisc.CapsCRDForce
				|| nouveauEntrFisc.TypeSortieForceCRD != ancienEntrFisc.TypeSortieForceCRD)
			{
				br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps,
									BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.ModificationImpossibleUtilisationCaps);
				return;
			}
		}

		public static bool AfficherColonneDetention(EntrFisc entrFisc, bool existeVinAlcPaiementMiseBouteille)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			// Negociants and negociant-vinificateurs always get the column, and any status gets it
			// when existeVinAlcPaiementMiseBouteille is true. A recoltant otherwise gets it only
			// when a capsule kind it uses, banal or personalised, pays by APP.
			bool afficherColonneDetention
				= existeVinAlcPaiementMiseBouteille
					|| entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negociant
					|| entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.NegociantVinificateur
					|| (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant
						&& ((entrFisc.CapsBanalUtilisee && PaiementCapsule(ParametreCst.TypeCapsuleEnum.BanaleAgree, entrFisc) == ParametreCst.ModePaieCapsEnum.APP)
							|| (entrFisc.CapsPersoUtilisee && PaiementCapsule(ParametreCst.TypeCapsuleEnum.PersonnaliseeHorsVc, entrFisc) == ParametreCst.ModePaieCapsEnum.APP))
					   );
			return afficherColonneDetention;
		}

		/// <summary>
		/// Regarde si la vueSyntheseComptaMat doit ajouter la colonne ComptaMatParDetention
		/// </summary>
		/// <returns></returns>
		public static bool ComptaMatParDetention(EntrFisc entrFisc, bool existeVinAlcPaiementMiseBouteille, bool existeVinAlcUniquementAcquittes)
		{
			// When existeVinAlcUniquementAcquittes is true the detention rule is skipped by
			// short-circuit, so entrFisc is not checked in that case.
			if (existeVinAlcUniquementAcquittes || AfficherColonneDetention(entrFisc, existeVinAlcPaiementMiseBouteille))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Déterminer la périodicité par défaut suivant le statut de l'entrepôt
		/// </summary>
		/// <param name="statutEntrFisc"></param>
		/// <returns></returns>
		public static ParametreCst.PeriodiciteCampagneEnum PeriodiciteParDefaut(ParametreCst.StatutDeclarantEnum statutEntrFisc)
		{
			// Only Recoltant gets a monthly period; every other status falls to LimiteDetention.
			switch (statutEntrFisc)
			{
				case ParametreCst.StatutDeclarantEnum.Recoltant:
					return ParametreCst.PeriodiciteCampagneEnum.Mensuelle;
			}
			return ParametreCst.PeriodiciteCampagneEnum.LimiteDetention;
		}

		public static void ControlerDispenseCaution(EntrFisc entrFisc, BusinessResult br)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			Requires.NotNull(br, "br");
			// Only a warehouse without guarantee exemption is checked. Both the guarantee number
			// and the guarantor's name are tested, so both violations can be added to the caller's
			// br.
			if (!entrFisc.DispenseCaution)
			{
				if (string.IsNullOrEmpty(entrFisc.NumeroCaution))
				{
					br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.NumeroCautionNonRenseigne,
											BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.NumeroCautionNonRenseigne);
				}
				if (string.IsNullOrEmpty(entrFisc.RaisonSocialeCaution))
				{
					br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.RaisonSocialeCautionNonRenseignee,
											BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.RaisonSocialeCautionNonRenseignee);
				}
			}
		}

		public static bool EntrFiscCorse(EntrFisc entrFisc)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			// Reads the country and postal code from AdressePostale and applies CodePostalCorse to
			// them.
			return CodePostalCorse(entrFisc.AdressePostale.Pays, entrFisc.AdressePostale.CodePostal);
		}

		public static bool CodePostalCorse(string pays, string codePostal)
		{
			// An empty or null country counts as France. Any country other than the ISO-2 France
			// code, compared case-sensitively, is never Corsican.
			if (!string.IsNullOrEmpty(pays)
							&& pays != CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2])
			{
				return false;
			}

			// Codes shorter than two characters cannot carry the prefix and give false. Example:
			// 20xxx gives true, 21xxx gives false.
			if (string.IsNullOrEmpty(codePostal) || codePostal.Length < 2)
			{
				return false;
			}

			return (string.Equals(codePostal.Substring(0, 2), CODEPOSTAL_CORSE, StringComparison.Ordinal));
		}

		public static bool EstEntrepotFiscalRecoltant(ParametreCst.StatutDeclarantEnum statutDeclarant)
		{
			return statutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant;
		}

		public static bool EstEntrepotFiscalNegociantOuNegociantVinificateurOuRecoltantApposition(EntrFisc entrFisc)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			// Unlike AfficherColonneDetention, the recoltant case looks only at the payment modes,
			// not at whether the capsule kinds are in use.
			return entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negociant
				|| entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.NegociantVinificateur
				|| (EstEntrepotFiscalRecoltant(entrFisc.StatutDeclarant) && EstEntrepotFiscalModePaieCapsApposition(entrFisc));
		}

		public static bool EstEntrepotFiscalModePaieCapsApposition(EntrFisc entrFisc)
		{
			Requires.NotNull(entrFisc, "entrFisc");
			// True when either the personalised or the banal capsule payment mode is APP.
			return entrFisc.ModePaieCapsPerso == ParametreCst.ModePaieCapsEnum.APP
							|| entrFisc.ModePaieCapsBanal == ParametreCst.ModePaieCapsEnum.APP;
		}
	}
}
