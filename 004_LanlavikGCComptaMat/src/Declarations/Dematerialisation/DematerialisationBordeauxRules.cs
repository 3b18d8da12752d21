using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using ProduitDerive = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive;
using EntrFisc = Lanlavik.GC.ComptaMat.Parametre.EntrFisc;
using VinAlc = Lanlavik.GC.ComptaMat.Parametre.VinAlc;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	/// <summary>
	/// Contient les règles de dématérialisation des portails de bordeaux.
	/// </summary>
	public static class DematerialisationBordeauxRules
	{
		#region "Constantes privées."

		/// <summary>
		/// Longueur maximum du champ.
		/// </summary>
		private const int ObservationTailleMax = 250;
		#endregion

		#region Méthodes statiques

		/// <summary>
		/// Permet de retourner le texte associé à la ressource DRM dématérialisée passée en paramètre.
		/// </summary>
		/// <param name="ressourceId"> Id de la ressource.</param>
		/// <returns>Le texte associé.</returns>
		public static string ObtenirRessourceDRMDematerialisee(string ressourceId)
		{
			return ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.DRMDematerialisee." + ressourceId);
		}

		/// <summary>
		/// Permet de retourner le texte associé à la ressource dématérialisation passée en paramètre.
		/// </summary>
		/// <param name="ressourceId">Id de la ressource.</param>
		/// <returns>Le texte associé.</returns>
		public static string ObtenirRessourceDematerialisation(string ressourceId)
		{
			return ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation." + ressourceId);
		}

		/// <summary>
		/// Permet de retourner le texte associé à la ressource du rapport d'erreur dématérialisé passée en paramètre.
		/// </summary>
		/// <param name="ressourceId">Id de la ressource.</param>
		/// <returns>Le texte associé.</returns>
		private static string ObtenirRessourceRapportErreur(string ressourceId)
		{
			return ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation." + ressourceId);
		}

		/// <summary>
		/// Initialise les portails (balances et capsules) au format Bordeaux.
		/// </summary>
		/// <returns>Le message (balance et capsules) pour Bordeaux.</returns>
		public static MessageInterprofession InitialiserDematDouanesMessageInterprofession()
		{
			MessageInterprofession dematBordeaux = new MessageInterprofession();
			dematBordeaux.SirenInterprofession = "123456789";
			dematBordeaux.DeclarationRecapitulative = new DeclarationRecapitulative();
			dematBordeaux.DeclarationRecapitulative.DroitsAcquittes = new DroitsAcquittes();
			dematBordeaux.DeclarationRecapitulative.DroitsSuspendus = new DroitsSuspendus();
			dematBordeaux.DeclarationRecapitulative.IdentificationDeclarant = new IdentificationDeclarant();
			dematBordeaux.DeclarationRecapitulative.Periode = new Periode();
			return dematBordeaux;
		}

		/// <summary>
		/// Complète et défini les valeurs de l'entité IdentificationDeclarant passée en paramètre.
		/// </summary>
		/// <param name="identification">L'entité identification déclarant à compléter.</param>
		/// <param name="entrepotFical">L'entrepôt fiscal.</param>
		/// <param name="estControleParametres">Indique si on effectue le contrôle ou la génération.</param>
		/// <returns>Le résultat métier.</returns>
		public static BusinessResult CompleterIdentification(IdentificationDeclarant identification, EntrFisc entrepotFical, bool estControleParametres)
		{
			Lanlavik.Requires.NotNull(entrepotFical, "entrepotFical");
			Lanlavik.Requires.NotNull(identification, "identification");
			BusinessResult resultat = new BusinessResult();
			// Both numbers are copied before being checked, so they appear in the message even
			// when they are invalid.
			identification.NumeroAgrement = entrepotFical.NrAccise;
			identification.NumeroCVI = entrepotFical.NrCVI;
			resultat.Merge(DematerialisationRules.VerifierNumeroAccise(identification.NumeroAgrement, estControleParametres));
			resultat.Merge(DematerialisationRules.VerifierNumeroCVI(identification.NumeroCVI));
			return resultat;
		}

		/// <summary>
		/// Complète la période.
		/// </summary>
		/// <param name="periode">La période à compléter.</param>
		/// <param name="dateDRM">La date de la DRM.</param>
		/// <returns>Le résultat métier.</returns>
		public static BusinessResult CompleterPeriode(Periode periode, DateTime dateDRM)
		{
			Lanlavik.Requires.NotNull(periode, "periode");
			BusinessResult resultatMetier = new BusinessResult();
			// A date left at its minimum value is treated as missing. The period then stays unset.
			if (DateHelper.IsEqualTo(dateDRM, DateTime.MinValue))
			{
				resultatMetier.AddError(DRMDematerialisee.DateManquante, BusinessErrorResComptaMat.DRMDematerialisee.DateManquante);
			}
			else
			{
				periode.Mois = dateDRM.Month;
				periode.Annee = dateDRM.Year;
			}

			return resultatMetier;
		}

		/// <summary>
		/// Complète la DRM dématérialisée de l'entité Identification déclarant.
		/// </summary>
		/// <param name="listeIterationBALAN">Les itérations BALAN.</param>
		/// <param name="listeIterationCAPSU">Les itérations CAPSU.</param>
		/// <param name="listeIterationCONTRAT">Les itérations CONTRAT.</param>
		/// <param name="listeIterationNAPUR">Les itérations NAPUR.</param>
		/// <param name="listeIterationTITREMVT">Les itérations TITREMVT.</param>
		/// <param name="dematBordeaux">Le dématérialisation au format Bordeaux.</param>
		/// <param name="listeVinAlc">La liste des VinAlc.</param>
		/// <param name="rapportErreur">Le rapport d'erreur d'exploration des itérations.</param>
		/// <param name="entrepotFiscal">L'entrepot fiscal.</param>
		/// <param name="dernierJourDRM">Le dernier jour de la DRM.</param>
		/// <param name="nbDecimalTav">Le nombre de décimal du TAV.</param>
		/// <param name="estControleParametres">Indique si on effectue un contôle ou une génération.</param>
		/// <param name="four">Le fournisseur de données.</param>
		/// <param name="dictionnaireLibelleCielParMvtComptaDetailId">Le dictionnaire du libellé ciel par MvtComptaDetailId pour les clauses AvecCompensation et Achat.</param>
		/// <returns>Le résultat métier.</returns>
		public static BusinessResult CompleterDematBordeauxIdentificationDeclarant(
			List<DRMBalanceIterationBALAN> listeIterationBALAN,
			List<DRMBalanceIterationCAPSUDemat> listeIterationCAPSU,
			List<DRMBalanceIterationCONTRAT> listeIterationCONTRAT,
			List<DRMBalanceIterationNAPUR> listeIterationNAPUR,
			List<DRMListeTitreIterationTITREMVT> listeIterationTITREMVT,
			MessageInterprofession dematBordeaux,
			List<VinAlc> listeVinAlc,
			RapportErreurDematerialisation rapportErreur,
			EntrFisc entrepotFiscal,
			DateTime dernierJourDRM,
			int nbDecimalTav,
			bool estControleParametres,
			IDematerialisationManagerDataProvider four,
			Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaDetailId)
		{
			Lanlavik.Requires.NotNull(listeIterationBALAN, "listeIterationBALAN");
			Lanlavik.Requires.NotNull(four, "four");
			Lanlavik.Requires.NotNull(dictionnaireLibelleCielParMvtComptaDetailId, "dictionnaireLibelleCielParMvtComptaDetailId");
			Lanlavik.Requires.NotNull(entrepotFiscal, "entrepotFiscal");
			Lanlavik.Requires.NotNull(listeIterationCAPSU, "listeIterationCAPSU");
			BusinessResult resultatMetier = new BusinessResult();
			ParamEntrFisc paramEntrFisc = null;
			Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();
			Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationsCAPSUDemat = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>>();
			// Only VINAC lines whose VinAlc is known go through the wine path. PRODA lines go
			// through derived products, even when the VinAlc is missing.
			foreach (DRMBalanceIterationBALAN iterationBALAN in listeIterationBALAN)
			{
				VinAlc vinEtAlcool = listeVinAlc.FirstOrDefault(x => object.Equals(x.Id, iterationBALAN.VinAlcId));
				if (vinEtAlcool != null && string.Equals(iterationBALAN.TypeMvtProduit, EnumHelper.GetDataValue(MvtComptaMatType.VINAC), StringComparison.Ordinal))
				{
					// A CIEL label set on the VinAlc takes priority. Otherwise the custom label is
					// looked up, and errors from that lookup are merged.
					if (!string.IsNullOrEmpty(vinEtAlcool.DematLibelleCiel))
					{
						iterationBALAN.LibelleCIEL = vinEtAlcool.DematLibelleCiel;
					}
					else
					{
						BusinessResult<string> resultLibelleCielPersonnalise = DematerialisationCielVitiRules.RecupererLibellePersonnalise(vinEtAlcool, four);
						resultatMetier.Merge(resultLibelleCielPersonnalise);
						if (resultLibelleCielPersonnalise.IsSuccess && resultLibelleCielPersonnalise.Value != null)
						{
							iterationBALAN.LibelleCIEL = resultLibelleCielPersonnalise.Value;
						}
					}
					iterationBALAN.LibFiscal = DonnerLibelleFiscal(vinEtAlcool, iterationBALAN.TypeContenant.GetValueOfEnum<TypeContenant>());
					VerifierVinAlc(rapportErreur, iterationBALAN, vinEtAlcool, estControleParametres);
					TraiterVinAlc(iterationBALAN, dematBordeaux, vinEtAlcool, dicBalisesIterations, entrepotFiscal, nbDecimalTav, rapportErreur, dernierJourDRM, estControleParametres);
				}
				else if (string.Equals(iterationBALAN.TypeMvtProduit, EnumHelper.GetDataValue(MvtComptaMatType.PRODA), StringComparison.Ordinal))
				{
					// The regional parameters are loaded once, on the first PRODA line. If loading
					// fails, the method stops and neither capsules nor documents are handled.
					if (paramEntrFisc == null)
					{
						BusinessResult<ParamEntrFisc> result = four.DonnerParamRegionEntrFisc(entrepotFiscal.ParamEntrFiscId);
						resultatMetier.Merge(result);
						if (!resultatMetier.IsSuccess)
						{
							return resultatMetier;
						}

						paramEntrFisc = result.Value;
					}

					iterationBALAN.LibelleCIEL = DonnerProduitDeriveLibelleCiel(iterationBALAN.ProduitDerive, paramEntrFisc);

					TraiterProduitsDerives(iterationBALAN, dematBordeaux, dicBalisesIterations, rapportErreur, estControleParametres, vinEtAlcool, paramEntrFisc);
				}

				// Lines with a detail id and a purchase contract feed the caller's dictionary.
				// Dictionary.Add throws if the same detail id comes twice.
				if (!GuidHelper.IsNullOrEmpty(iterationBALAN.MvtComptaMatDetailId) && !string.IsNullOrEmpty(iterationBALAN.NrContratAchat))
				{
					dictionnaireLibelleCielParMvtComptaDetailId.Add(iterationBALAN.MvtComptaMatDetailId.Value, iterationBALAN.LibelleCIEL);
				}
			}

			// Capsules, transport documents and non-clearance statements are handled after all
			// BALAN lines, because the balise dictionaries must be complete before the controls
			// below.
			foreach (DRMBalanceIterationCAPSUDemat iterationCAPSU in listeIterationCAPSU)
			{
				TraiterCapsules(iterationCAPSU, dematBordeaux, dicBalisesIterationsCAPSUDemat, rapportErreur, estControleParametres);
			}

			TraiterTitresMouvements(listeIterationTITREMVT, dematBordeaux, entrepotFiscal, rapportErreur, estControleParametres);
			TraiterReleveNonApurement(listeIterationNAPUR, dematBordeaux, rapportErreur, estControleParametres);
			// Balise controls run last, on the codes given by all the routing above.
			resultatMetier.Merge(ControlerDictionnaireBalisesIterations(dicBalisesIterations, listeVinAlc, rapportErreur, estControleParametres));
			DematerialisationRules.ControlerDictionnaireBalisesIterationCAPSUDemat(dicBalisesIterationsCAPSUDemat, rapportErreur, string.Empty, estControleParametres);
			return resultatMetier;
		}

		/// <summary>
		/// Fonction qui permet de donner le LibelleCIEL d'un ProduitDerive en fonction de son code int.
		/// </summary>
		/// <param name="codeProduitDerive">Le code int du produit dérivé.</param>
		/// <param name="paramEntrFisc">La région.</param>
		/// <returns>Le libellé CIEL du produit dérivé.</returns>
		private static string DonnerProduitDeriveLibelleCiel(string codeProduitDerive, ParamEntrFisc paramEntrFisc)
		{
			// When derived products are grouped, every derived product gets the same label.
			// Regional overrides are checked next, then the known codes. An unknown code is
			// returned as it is.
			if (paramEntrFisc.EstRegroupeProduitDerive)
			{
				return EnumHelper.GetResourceString(DRMDematProduitDeriveLibelleCielEnum.DRALies);
			}

			string libelleCielPersonnalise;
			if (paramEntrFisc.SurchargesProduitDeriveLibelleCiel.TryGetValue(codeProduitDerive, out libelleCielPersonnalise))
			{
				return libelleCielPersonnalise;
			}

			ProduitDerive produitDeriveEnum;
			if (EnumHelper.Parse(codeProduitDerive, out produitDeriveEnum))
			{
				switch (produitDeriveEnum)
				{
					case ProduitDerive.DRAB:
						return EnumHelper.GetResourceString(DRMDematProduitDeriveLibelleCielEnum.DRAB);
					case ProduitDerive.DRAR:
						return EnumHelper.GetResourceString(DRMDematProduitDeriveLibelleCielEnum.DRAR);
					case ProduitDerive.DRA:
						return EnumHelper.GetResourceString(DRMDematProduitDeriveLibelleCielEnum.Lies);
					default:
						return codeProduitDerive;
				}
			}
			else
			{
				return codeProduitDerive;
			}
		}

		/// <summary>
		/// Vérifie les deux anomalies sur la balise 18 et 50.
		/// </summary>
		/// <param name="rapportErreur">Le sommaire qui est l'entité métier de l'édition des anomalies.</param>
		/// <param name="iterationBALAN">L'itération BALAN.</param>
		/// <param name="vinEtAlcool">Le VinAlc courant.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void VerifierVinAlc(RapportErreurDematerialisation rapportErreur, DRMBalanceIterationBALAN iterationBALAN, VinAlc vinEtAlcool, bool estControleParametres)
		{
			// A PREMIX fermented drink in duty suspension must have a degree. It is blocking only
			// outside parameter control.
			if (string.Equals(vinEtAlcool.DematLibelleFiscal, VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES_PREMIX, StringComparison.OrdinalIgnoreCase)
				&& object.Equals(iterationBALAN.NatureLigne, DeclarationCst.NatureLigneDRMBalance.DroitSuspendu)
				&& iterationBALAN.Degre == 0)
			{
				DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("BoissonsFermenteesPremixDoitAvoirDegre"), !estControleParametres);
			}

			// Every replacement under suspension needs an observation.
			if (EstReplacementSuspension(iterationBALAN) && string.IsNullOrWhiteSpace(iterationBALAN.Observations))
			{
				DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("BaliseObservationObligatoire"), !estControleParametres);
			}
		}

		/// <summary>
		/// Donne le libellé fiscal.
		/// </summary>
		/// <param name="vinAlc">Le vin ou alcool.</param>
		/// <param name="typeContenant">Le type de contenant.</param>
		/// <returns>Le libellé fiscal.</returns>
		private static string DonnerLibelleFiscal(VinAlc vinAlc, TypeContenant typeContenant)
		{
			string libelleFiscal = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
			// The raw-material label is used only for containers. Vats keep the VinAlc's fiscal
			// label.
			if (!string.IsNullOrEmpty(libelleFiscal) && typeContenant == TypeContenant.CONTENANT)
			{
				return libelleFiscal;
			}

			return vinAlc.DematLibelleFiscal;
		}


		/// <summary>
		/// Procède à la mise à jour des entités métiers Bordeaux correspondantes.<br/>
		/// Nommage du paramètre <c>dicBalisesIterations</c> : <c>dicBalisesIterations</c> pour dictionnaire des <c>balises itérations</c>.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="dematBordeaux">Le dématérialisé Bordeaux.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		/// <param name="dicBalisesIterations">Le dico des balises iterations.</param>
		/// <param name="entrepotFiscal">L'entrepôt fiscal.</param>
		/// <param name="nbDecimalTav">Le nombre des décimales du TAV.</param>
		/// <param name="rapportErreur">Le rapport d'erreur dématérialisation.</param>
		/// <param name="dernierJourDRM">Le dernier jour de la DRM du mois en cours.</param>
		/// <param name="estControleParametres">Le boolean pour le controle des parametres.</param>
		private static void TraiterVinAlc(
			DRMBalanceIterationBALAN iteration,
			MessageInterprofession dematBordeaux,
			VinAlc vinAlc,
			Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
			EntrFisc entrepotFiscal,
			int nbDecimalTav,
			RapportErreurDematerialisation rapportErreur,
			DateTime dernierJourDRM,
			bool estControleParametres)
		{
			// A start-stock line whose label allows entering a degree, but whose degree is 0, is
			// skipped entirely. It is neither formatted nor declared.
			if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StockInitial
				&& DematerialisationRules.EstLibelleFiscalDegreSaisissable(vinAlc.DematLibelleFiscal)
				&& iteration.Degre == 0)
			{
				return;
			}

			// The degree is rounded to the TAV decimals before routing, so products are created
			// and matched on the rounded value.
			iteration.Degre = DematerialisationRules.FormaterTAV(iteration.Degre, nbDecimalTav);
			if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.EnCoursDestination
				|| iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.EnInstanceDAcquitt)
			{
				AjouterVinBloque(iteration, dematBordeaux, vinAlc, rapportErreur);
			}
			else
			{
				AjouterDroitsSuspendus(iteration, dematBordeaux, vinAlc, dicBalisesIterations, entrepotFiscal, rapportErreur, dernierJourDRM, estControleParametres);
			}
		}

		/// <summary>
		/// Permet d'ajouter un vin au stock réservé.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="dematBordeaux">Le dématérialisation Bordeaux.</param>
		/// <param name="vinAlc">Le VinAlc candidat.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		private static void AjouterVinBloque(DRMBalanceIterationBALAN iteration, MessageInterprofession dematBordeaux, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur)
		{
			// Only BQRES lines feed the reserved stock. An acquittal line with no effective entry
			// is ignored.
			if (!string.Equals(iteration.NatureMvt, "BQRES", StringComparison.Ordinal)
				|| (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.EnInstanceDAcquitt && iteration.VolEffEntree == decimal.Zero))
			{
				return;
			}

			if (dematBordeaux.DeclarationRecapitulative.StockReserve == null)
			{
				dematBordeaux.DeclarationRecapitulative.StockReserve = new StockReserve();
			}

			StockReserveProduit stockReserveProduit = new StockReserveProduit
			{
				CodeInao = DematerialisationRules.FormaterCodeINAO(DematerialisationCielVitiRules.DonnerCodeInao(vinAlc))
			};

			// Without an INAO code the volume is not sent to the portal. It is reported as
			// non-blocking.
			if (string.IsNullOrEmpty(stockReserveProduit.CodeInao))
			{
				DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, ObtenirRessourceRapportErreur("VolumeBloquePasEnvoye"), false);
				return;
			}

			DematerialisationRules.RenseignerLibellePersonnalise(iteration);
			stockReserveProduit.LibellePersonnalise = iteration.LibelleCIEL;
			if (string.Equals(iteration.Sens, MvtComptaMatSens.Entree.GetDataValue(), StringComparison.Ordinal))
			{
				stockReserveProduit.Volume = DonnerVolumeEntree(iteration, vinAlc);
			}
			else
			{
				// Exits are stored as negative volumes, so adding them to the same product nets
				// entries against exits.
				stockReserveProduit.Volume = -DonnerVolumeSortie(iteration, vinAlc);
			}

			if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.EnCoursDestination)
			{
				// Lines in transit to their destination must carry a reference, turned from RTF
				// into plain text. It becomes the observation.
				string observation = RTFHelper.RTFToText(iteration.ReferencePieceAnnexe);
				if (string.IsNullOrEmpty(observation))
				{
					DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, ObtenirRessourceRapportErreur("RefObligatoire"), false);
				}
				else
				{
					stockReserveProduit.Observations = observation;
				}
				
			}

			// Reserved-stock rows merge on INAO code and label, ignoring case. Only the first line
			// of each pair creates a row.
			StockReserveProduit stock = dematBordeaux.DeclarationRecapitulative.StockReserve.StockReserveProduit.Find(x => string.Equals(x.CodeInao, stockReserveProduit.CodeInao, StringComparison.OrdinalIgnoreCase) && string.Equals(x.LibellePersonnalise, stockReserveProduit.LibellePersonnalise, StringComparison.OrdinalIgnoreCase));
			if (stock != null)
			{
				stock.Volume += stockReserveProduit.Volume;
				if (!string.IsNullOrEmpty(stockReserveProduit.Observations))
				{
					stock.Observations += stockReserveProduit.Observations;
					// Concatenated observations are cut back when they go over
					// ObservationTailleMax.
					if (stock.Observations.Length > ObservationTailleMax)
					{
						stock.Observations = stock.Observations.Substring(0, 249);
					}
				}
			}
			else
			{
				dematBordeaux.DeclarationRecapitulative.StockReserve.StockReserveProduit.Add(stockReserveProduit);
			}
		}

		/// <summary>
		/// Permet d'ajouter un MVT au droit suspendu en le routant en fonction du type de MVT.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="dematBordeaux">Le dématérialisation Bordeaux.</param>
		/// <param name="vinAlc">Le VinAlc candidat.</param>
		/// <param name="dicBalisesIterations">Le dico des balises iterations.</param>
		/// <param name="entrepotFiscal">L'entrepôt fiscal.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="dernierJourDRM">Le dernier jour du mois de la DRM en cours.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void AjouterDroitsSuspendus(
			DRMBalanceIterationBALAN iteration,
			MessageInterprofession dematBordeaux,
			VinAlc vinAlc,
			Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
			EntrFisc entrepotFiscal,
			RapportErreurDematerialisation rapportErreur,
			DateTime dernierJourDRM,
			bool estControleParametres)
		{
			DematerialisationRules.RenseignerLibellePersonnalise(iteration);
			// Suspended products are keyed on the CIEL label, ignoring case. INAO, fiscal label,
			// PREMIX and TAV are set only by the first line that creates the product.
			DroitsSuspendusProduit droitsSuspendusProduit = dematBordeaux.DeclarationRecapitulative.DroitsSuspendus.Produit.FirstOrDefault(x => string.Compare(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase) == 0);
			if (droitsSuspendusProduit == null)
			{
				droitsSuspendusProduit = new DroitsSuspendusProduit
				{
					BalanceStocks = new DroitsSuspendusBalanceStocks(),
					LibellePersonnalise = iteration.LibelleCIEL
				};
				droitsSuspendusProduit.CodeInao = DematerialisationRules.FormaterCodeINAO(DematerialisationCielVitiRules.DonnerCodeInao(vinAlc));
				if (string.IsNullOrEmpty(droitsSuspendusProduit.CodeInao))
				{
					droitsSuspendusProduit.LibelleFiscal = DonnerLibelleFiscal(vinAlc, iteration.TypeContenant.GetValueOfEnum<TypeContenant>());
					// The PREMIX flag comes from the fiscal label text, and is set only when there
					// is no INAO code.
					if (droitsSuspendusProduit.LibelleFiscal.Contains("PREMIX"))
					{
						droitsSuspendusProduit.Premix = true;
						droitsSuspendusProduit.PremixSpecified = true;
					}
				}
				else
				{
					droitsSuspendusProduit.CodeInao = DematerialisationRules.FormaterCodeINAO(DematerialisationCielVitiRules.DonnerCodeInao(vinAlc));
					droitsSuspendusProduit.CodeInaoSpecified = true;
				}

				if (string.IsNullOrEmpty(droitsSuspendusProduit.CodeInao))
				{
					droitsSuspendusProduit.LibelleFiscalSpecified = true;
				}

				if (iteration.DegreDemat.HasValue)
				{
					droitsSuspendusProduit.TAV = Convert.ToDecimal(iteration.DegreDemat.Value);
					droitsSuspendusProduit.TAVSpecified = true;
					// Bulk alcohol at a TAV of 100 is reported as blocking.
					if (droitsSuspendusProduit.TAV == 100)
					{
						DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, "La gestion des alcools (vrac) à 100° n'est pas encore disponible", true);
					}
				}

				dematBordeaux.DeclarationRecapitulative.DroitsSuspendus.Produit.Add(droitsSuspendusProduit);
			}

			// Each line's observations are appended to the product observations.
			droitsSuspendusProduit.Observations = DematerialisationRules.CompleterObservations(droitsSuspendusProduit.Observations, iteration.Observations);
			if (EstAutreSortieSuspendue(iteration))
			{
				// A VCI destruction with no observation gets an automatic text that includes its
				// volume.
				if (string.IsNullOrEmpty(iteration.Observations) && string.Equals(iteration.NatureMvt, MvtComptaMatNature.DestructionVCI.GetDataValue(), StringComparison.Ordinal))
				{
					droitsSuspendusProduit.Observations = DematerialisationRules.CompleterObservations(droitsSuspendusProduit.Observations, string.Format(CultureInfo.CurrentCulture, "Destruction VCI ({0} HL) ", iteration.VolEffSortie));
				}
				else if (string.Equals(iteration.NatureMvt, MvtComptaMatNature.QuittanceCession.GetDataValue(), StringComparison.Ordinal))
				{
					droitsSuspendusProduit.Observations = DematerialisationRules.CompleterObservations(droitsSuspendusProduit.Observations, "Soutirages lies ");
				}
				else if (string.Equals(iteration.NatureMvt, MvtComptaMatNature.EnvoiEnDistillerie.GetDataValue(), StringComparison.Ordinal))
				{
					droitsSuspendusProduit.Observations = DematerialisationRules.CompleterObservations(droitsSuspendusProduit.Observations, "Envoi en distillerie ");
				}
			}

			// Only duty-suspended lines produce movements. Start-stock lines only add to the start
			// stock, with code C66.
			if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.DroitSuspendu)
			{
				AjouterMouvements(iteration, droitsSuspendusProduit, vinAlc, entrepotFiscal, rapportErreur, dernierJourDRM, estControleParametres);
				DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
			}
			else if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StockInitial)
			{
				droitsSuspendusProduit.BalanceStocks.StockDebutPeriode += DonnerVolumeEntree(iteration, vinAlc);
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_StockDroitsSuspendus;
			}

			// The end stock is updated for every line, whatever its nature.
			droitsSuspendusProduit.BalanceStocks.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(
				iteration,
				droitsSuspendusProduit.BalanceStocks.StockFinPeriode,
				vinAlc);
			// Any product written in this section means the suspended stock is not exhausted.
			dematBordeaux.DeclarationRecapitulative.DroitsSuspendus.StockEpuise = false;
		}


		/// <summary>
		/// Ajoute un mouvement en fonction du type de mouvement.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusProduit">Le droit suspendu produit.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		/// <param name="entrepotFiscal">L'entrepôt fiscal.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="dernierJourDRM">Le dernier jour du mois de la DRM en cours.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void AjouterMouvements(
			DRMBalanceIterationBALAN iteration,
			DroitsSuspendusProduit droitsSuspendusProduit,
			VinAlc vinAlc,
			EntrFisc entrepotFiscal,
			RapportErreurDematerialisation rapportErreur,
			DateTime dernierJourDRM,
			bool estControleParametres)
		{
			// Acquitted entries go to contract-work temporary movements (C38), and acquitted exits
			// go to acquitted CRD sales (C44). Only suspended lines go through the detailed
			// dispatchers.
			if (DematerialisationRules.EstEntree(iteration))
			{
				if (string.Equals(iteration.DetentionDroit, DetentionDroitCode.Acquitte, StringComparison.Ordinal))
				{
					AjouterDroitsAcquittesEntrees(iteration, droitsSuspendusProduit.BalanceStocks, vinAlc);
				}
				else
				{
					AjouterDroitsSuspendusEntrees(iteration, droitsSuspendusProduit.BalanceStocks, vinAlc);
				}
			}
			else if (DematerialisationRules.EstSortie(iteration))
			{
				if (string.Equals(iteration.DetentionDroit, DetentionDroitCode.Acquitte, StringComparison.Ordinal))
				{
					AjouterDroitsAcquittesSorties(iteration, droitsSuspendusProduit.BalanceStocks, vinAlc);
				}
				else
				{
					AjouterDroitsSuspendusSorties(iteration, droitsSuspendusProduit.BalanceStocks, entrepotFiscal, dernierJourDRM, vinAlc, rapportErreur, estControleParametres);
				}
			}
		}

		/// <summary>
		/// Donne le volume en fonction des conditions de conversion.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		/// <returns>Le volume d'entrée.</returns>
		private static decimal DonnerVolumeEntree(DRMBalanceIterationBALAN iteration, VinAlc vinAlc)
		{
			return DematerialisationRules.DonnerVolumeEntree(iteration, DematerialisationBordeauxManager.EstVolumeEffExprimeEnLitre, DematerialisationBordeauxManager.EstVolumeAPExprimeEnLitre, vinAlc);
		}

		/// <summary>
		/// Donne le volume de sortie en fonction des conditions de conversion.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		/// <returns>Le volume en sortie.</returns>
		private static decimal DonnerVolumeSortie(DRMBalanceIterationBALAN iteration, VinAlc vinAlc)
		{
			return DematerialisationRules.DonnerVolumeSortie(iteration, DematerialisationBordeauxManager.EstVolumeEffExprimeEnLitre, DematerialisationBordeauxManager.EstVolumeAPExprimeEnLitre, vinAlc);
		}

		/// <summary>
		/// Ajoute le droits suspecdus entrées.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusBalanceStocks">La balance des stocks.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		private static void AjouterDroitsSuspendusEntrees(DRMBalanceIterationBALAN iteration, DroitsSuspendusBalanceStocks droitsSuspendusBalanceStocks, VinAlc vinAlc)
		{
			if (droitsSuspendusBalanceStocks.EntreesPeriode == null)
			{
				droitsSuspendusBalanceStocks.EntreesPeriode = new DroitsSuspendusEntreesPeriode();
			}

			// Volume-produced natures are tested first. ModificationTitre, DistributionGratuite,
			// ReclamationVCI and EnvoiEnDistillerie entries therefore always land in C32, even
			// though other tests also list them.
			if (EstEntreeVolumeProduit(iteration))
			{
				droitsSuspendusBalanceStocks.EntreesPeriode.VolumeProduit += DonnerVolumeEntree(iteration, vinAlc);
				droitsSuspendusBalanceStocks.EntreesPeriode.VolumeProduitSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_VolumeProduitDroitsSuspendus;
			}
			else if (EstRachatReintegrations(iteration))
			{
				droitsSuspendusBalanceStocks.EntreesPeriode.AchatsReintegrations += DonnerVolumeEntree(iteration, vinAlc);
				droitsSuspendusBalanceStocks.EntreesPeriode.AchatsReintegrationsSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_AchatsReintegrationDroitsSuspendus;
			}
			else if (EstReplacementSuspension(iteration))
			{
				if (droitsSuspendusBalanceStocks.EntreesPeriode.Replacements == null)
				{
					droitsSuspendusBalanceStocks.EntreesPeriode.Replacements = new DroitsSuspendusReplacements();
				}

				// Replacements are grouped by year and month of the acquittal date, both kept as
				// invariant strings. DateAcquittement must have a value here, or .Value throws.
				Bordeaux.Replacement replacement = droitsSuspendusBalanceStocks.EntreesPeriode.Replacements.ReplacementSuspension.FirstOrDefault(x => string.Equals(x.Annee, iteration.DateAcquittement.Value.Year.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal)
					&& string.Equals(x.Mois, iteration.DateAcquittement.Value.Month.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal));
				if (replacement != null)
				{
					replacement.Volume += DonnerVolumeEntree(iteration, vinAlc);
				}
				else
				{
					Bordeaux.Replacement replacementSuspension = new Bordeaux.Replacement
					{
						Annee = iteration.DateAcquittement.Value.Year.ToString(CultureInfo.InvariantCulture),
						Mois = iteration.DateAcquittement.Value.Month.ToString(CultureInfo.InvariantCulture),
						Volume = DonnerVolumeEntree(iteration, vinAlc)
					};
					droitsSuspendusBalanceStocks.EntreesPeriode.Replacements.ReplacementSuspension.Add(replacementSuspension);
				}

				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_ReplacementDroitsSuspendus;
			}
			else if (EstAutreEntree(iteration))
			{
				droitsSuspendusBalanceStocks.EntreesPeriode.AutresEntrees += DonnerVolumeEntree(iteration, vinAlc);
				droitsSuspendusBalanceStocks.EntreesPeriode.AutresEntreesSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_AutresEntreesDroitsSuspendus;
			}
			else if (EstRetourEmbouteillage(iteration) ||
				EstRetourElaborationOuAutreTravailAFacon(iteration) ||
				EstRetourDistillation(iteration) ||
				EstRetourDAARelogement(iteration))
			{
				if (droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsTemporaires == null)
				{
					droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsTemporaires = new MouvementsTemporaires();
				}

				AjouterDroitsSuspendusEntreesTemporaires(iteration, droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsTemporaires, vinAlc);
			}
			else if (
				EstRepliOuDeclassement(iteration) || EstChangementDeCompteOuRevendication(iteration) || EstMutageOuReductionOuTirageOuManipulation(iteration.NatureMvt) ||
				((EstEntreeIntegrationVCI(iteration))))
			{
				if (droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsInternes == null)
				{
					droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsInternes = new DroitsSuspendusMouvementsInternes();
				}

				AjouterDroitsSuspendusEntreesInternes(iteration, droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsInternes, vinAlc);
			}
			else
			{
				// Entries that match no rule get C0, so the balise checks can pick them out.
				iteration.CodeBalise = CodeBaliseEnum.Inconnu;
			}
		}

		/// <summary>
		/// Ajoute des droits suspendus entrées.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusBalanceStocks">La balance des stocks.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		private static void AjouterDroitsAcquittesEntrees(DRMBalanceIterationBALAN iteration, DroitsSuspendusBalanceStocks droitsSuspendusBalanceStocks, VinAlc vinAlc)
		{
			if (droitsSuspendusBalanceStocks.EntreesPeriode == null)
			{
				droitsSuspendusBalanceStocks.EntreesPeriode = new DroitsSuspendusEntreesPeriode();
			}

			if (droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsTemporaires == null)
			{
				droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsTemporaires = new MouvementsTemporaires();
			}

			droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsTemporaires.TravailAFacon += DonnerVolumeEntree(iteration, vinAlc);
			droitsSuspendusBalanceStocks.EntreesPeriode.MouvementsTemporaires.TravailAFaconSpecified = true;
			iteration.CodeBalise = CodeBaliseEnum.Bordeaux_TravailAFaconDroitsSuspendus;
		}

		/// <summary>
		/// Dit si le mouvement est un rachat/enlevement chez producteur ou une réintégration.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un rachat/enlevement chez producteur ou une réintégration.</returns>
		private static bool EstRachatReintegrations(DRMBalanceIterationBALAN iteration)
		{
			// Reintegration and bulk purchases or sales count here only without compensation and
			// when the line is not an R52 relogement return. Otherwise they belong to replacements
			// or temporary movements.
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.RachatChezProducteur.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.AchatLivraison.GetDataValue(), StringComparison.Ordinal)
				|| ((string.Equals(iteration.NatureMvt, MvtComptaMatNature.Reintegration.GetDataValue(), StringComparison.Ordinal)
					|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.AchatVinEnVrac.GetDataValue(), StringComparison.Ordinal)
					|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.VenteVinEnVrac.GetDataValue(), StringComparison.Ordinal))
					&& !EstRetourDAARelogement(iteration)
					&& !iteration.AvecCompensation);
		}

		/// <summary>
		/// Dit si le mouvement est une entrée volume produit.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est une entrée volume produit.</returns>
		private static bool EstEntreeVolumeProduit(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.Production.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.Tirage.GetDataValue(), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.TriageDesRacb.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.ProductionAssemblage.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.RacbRetanbret.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.EnvoiEnDistillerie.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.ModificationTitre.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.DistributionGratuite.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.ReclamationVCI.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.ProductionMarc.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.ProductionDiverse.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Ajoute les droits suspendus entrées temporaires.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="mouvementsTemporaires">Les mouvements temporaires.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		public static void AjouterDroitsSuspendusEntreesTemporaires(DRMBalanceIterationBALAN iteration, MouvementsTemporaires mouvementsTemporaires, VinAlc vinAlc)
		{
			Lanlavik.Requires.NotNull(mouvementsTemporaires, "mouvementsTemporaires");
			Lanlavik.Requires.NotNull(iteration, "iteration");
			if (EstRetourEmbouteillage(iteration))
			{
				mouvementsTemporaires.Embouteillage += DonnerVolumeEntree(iteration, vinAlc);
				mouvementsTemporaires.EmbouteillageSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_EmbouteillageEntreesDroitsSuspendus;
			}
			else if (EstRetourElaborationOuAutreTravailAFacon(iteration))
			{
				mouvementsTemporaires.TravailAFacon += DonnerVolumeEntree(iteration, vinAlc);
				mouvementsTemporaires.TravailAFaconSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_TravailAFaconDroitsSuspendus;
			}
			else if (EstRetourDistillation(iteration))
			{
				mouvementsTemporaires.DistillationAFacon += DonnerVolumeEntree(iteration, vinAlc);
				mouvementsTemporaires.DistillationAFaconSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_DistillationAFaconDroitsSuspendus;
			}
			else if (EstRetourDAARelogement(iteration))
			{
				mouvementsTemporaires.Relogement += DonnerVolumeEntree(iteration, vinAlc);
				mouvementsTemporaires.RelogementSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_RelogementEntreesDroitsSuspendus;
			}
		}

		/// <summary>
		/// Dit si le mouvement est un retour d'embouteillage.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un retour d'embouteillage.</returns>
		private static bool EstRetourEmbouteillage(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.RetourEmbouteillage.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est un retour d'élaboration ou de l'autre travail à façon.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un retour d'élaboration ou de l'autre travail à façon.</returns>
		private static bool EstRetourElaborationOuAutreTravailAFacon(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.RetourElaboration.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.RetourAutres.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est un retour de distillation.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un retour de distillation.</returns>
		private static bool EstRetourDistillation(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.RetourDistillation.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est un retour de relogement ou de changement AOC.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un retour de relogement ou de changement AOC.</returns>
		private static bool EstRetourDAARelogement(DRMBalanceIterationBALAN iteration)
		{
			// A bulk purchase returns from relogement only on R52 with relogement set to OUI. A
			// change of AOC always counts as a relogement return.
			bool retourAOCRelogement = string.Equals(iteration.NatureMvt, MvtComptaMatNature.AchatVinEnVrac.GetDataValue(), StringComparison.Ordinal)
				&& iteration.ModeCircu == ModeCirculation.R52
				&& string.Equals(iteration.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
			bool retourAOCChangement = string.Equals(iteration.NatureMvt, MvtComptaMatNature.ChangementAOC.GetDataValue(), StringComparison.Ordinal);
			return retourAOCRelogement || retourAOCChangement;
		}

		/// <summary>
		/// Complète le replis/Déclassement/Transfert/Changement d'appellation détail.
		/// </summary>
		/// <param name="mouvementsInternes">Les mouvements internes.</param>
		/// <param name="volume">Le volume</param>
		/// <param name="typeMvt">Le type du mouvement.</param>
		private static void AjouterReplisDeclassementTransfertChangementAppellationDetail(DroitsSuspendusMouvementsInternes mouvementsInternes, decimal volume, TypeMvtRepDecTraType typeMvt)
		{
			RepliDeclaTransfChgtAppellationDetail repliDeclaTransf = mouvementsInternes.RepliDeclaTransfChgtAppellationDetail.Find(x => x.TypeMvt == typeMvt);
			if (repliDeclaTransf == null)
			{
				repliDeclaTransf = new RepliDeclaTransfChgtAppellationDetail
				{
					TypeMvt = typeMvt
				};
				mouvementsInternes.RepliDeclaTransfChgtAppellationDetail.Add(repliDeclaTransf);
			}

			repliDeclaTransf.Volume += volume;
		}

		/// <summary>
		/// Complète le replis/Déclassement/Transfert/Changement d'appellation détail.
		/// </summary>
		/// <param name="mouvementsInternes">Les mouvements internes.</param>
		/// <param name="volume">Le volume</param>
		/// <param name="typeMvt">Le type du mouvement.</param>
		private static void AjouterReplisDeclassementTransfertChangementAppellationDetail(DroitsSuspendusSortiesSansPaiementDroitsMouvementsinternes mouvementsInternes, decimal volume, TypeMvtRepDecTraType typeMvt)
		{
			RepliDeclaTransfChgtAppellationDetail repliDeclaTransf = mouvementsInternes.RepliDeclaTransfChgtAppellationDetail.Find(x => x.TypeMvt == typeMvt);
			if (repliDeclaTransf == null)
			{
				repliDeclaTransf = new RepliDeclaTransfChgtAppellationDetail
				{
					TypeMvt = typeMvt
				};

				mouvementsInternes.RepliDeclaTransfChgtAppellationDetail.Add(repliDeclaTransf);
			}

			repliDeclaTransf.Volume += volume;
		}

		/// <summary>
		/// Ajoute les droits suspendus entrées internes.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="mouvementsInternes">Les mouvements internes.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		public static void AjouterDroitsSuspendusEntreesInternes(DRMBalanceIterationBALAN iteration, DroitsSuspendusMouvementsInternes mouvementsInternes, VinAlc vinAlc)
		{
			Lanlavik.Requires.NotNull(mouvementsInternes, "mouvementsInternes");
			Lanlavik.Requires.NotNull(iteration, "iteration");
			if (EstRepliOuDeclassement(iteration))
			{
				mouvementsInternes.ReplisDeclassementTransfertChangementAppellation += DonnerVolumeEntree(iteration, vinAlc);
				mouvementsInternes.ReplisDeclassementTransfertChangementAppellationSpecified = true;
				if (string.Equals(iteration.NatureMvt, MvtComptaMatNature.DeclassementCoteControle.GetDataValue(), StringComparison.Ordinal))
				{
					AjouterReplisDeclassementTransfertChangementAppellationDetail(mouvementsInternes, DonnerVolumeEntree(iteration, vinAlc), TypeMvtRepDecTraType.DECLASSEMENT);
				}
				else
				{
					AjouterReplisDeclassementTransfertChangementAppellationDetail(mouvementsInternes, DonnerVolumeEntree(iteration, vinAlc), TypeMvtRepDecTraType.REPLI);
				}

				mouvementsInternes.RepliDeclaTransfChgtAppellationDetailSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_RepliDeclassementDroitsSuspendus;
			}
			else if (EstChangementDeCompteOuRevendication(iteration))
			{
				mouvementsInternes.ReplisDeclassementTransfertChangementAppellation += DonnerVolumeEntree(iteration, vinAlc);
				mouvementsInternes.ReplisDeclassementTransfertChangementAppellationSpecified = true;
				AjouterReplisDeclassementTransfertChangementAppellationDetail(mouvementsInternes, DonnerVolumeEntree(iteration, vinAlc), TypeMvtRepDecTraType.CHANGEMENT_COMPTE_APPELLATION);
				mouvementsInternes.RepliDeclaTransfChgtAppellationDetailSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_RepliDeclassementDroitsSuspendus;
			}
			else if (EstMutageOuReductionOuTirageOuManipulation(iteration.NatureMvt))
			{
				mouvementsInternes.Manipulations += DonnerVolumeEntree(iteration, vinAlc);
				mouvementsInternes.ManipulationsSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_ManipulationsDroitsSuspendus;
			}
			else if (EstEntreeIntegrationVCI(iteration))
			{
				mouvementsInternes.IntegrationVCIAgree += DonnerVolumeEntree(iteration, vinAlc);
				mouvementsInternes.IntegrationVCIAgreeSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_IntegrationVCIDroitsSuspendus;
			}
		}

		/// <summary>
		/// Dit si le mouvement est un repli ou un déclassement.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un repli ou un déclassement.</returns>
		private static bool EstRepliOuDeclassement(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.DeclassementCoteControle.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.Declassement.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est un changement de compte ou une revendication.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un changement de compte ou une revendication.</returns>
		private static bool EstChangementDeCompteOuRevendication(DRMBalanceIterationBALAN iteration)
		{
			return EstChangementDeCompte(iteration) || EstRevendication(iteration);
		}

		/// <summary>
		/// Dit si le mouvement est un changement de compte.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un changement de compte.</returns>
		private static bool EstChangementDeCompte(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.ChangementDeCompte.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est une revendication.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est une revendication.</returns>
		private static bool EstRevendication(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.ReclamationVCI.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est une manipulation.
		/// </summary>
		/// <param name="natureMvt"> La nature du mouvement. </param>
		/// <returns>Booléen indiquant si le mouvement est une manipulation.</returns>
		private static bool EstMutageOuReductionOuTirageOuManipulation(string natureMvt)
		{
			return string.Equals(natureMvt, MvtComptaMatNature.Mutage.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.PriseMousse.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.ReductionGrain.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.ReductionMut.GetDataValue(), StringComparison.Ordinal)
				|| MvtComptaMatNatureRules.EstMouvementDiversManipulation(natureMvt);
		}

		/// <summary>
		/// Dit si le mouvement est une entrée d'intégration d'un volume complémetaire individuel.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un entrée d'intégration d'un VCI.</returns>
		private static bool EstEntreeIntegrationVCI(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.IntegrationVCI.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est une sortie de revendication.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est une sortie de revendication.</returns>
		private static bool EstSortieRevendicationVCI(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.IntegrationVCI.GetDataValue(), StringComparison.Ordinal);
		}

		#region Droits suspendus sorties.

		/// <summary>
		/// Ajoute les droits suspendus sorties.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusBalanceStocks">La balance des stocks.</param>
		/// <param name="entrepotFiscal">L'entrepot fiscal.</param>
		/// <param name="dernierJourDRM">Le dernier jour de la DRM.</param>
		/// <param name="vinAlc">Le Vin ou l'alcool.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void AjouterDroitsSuspendusSorties(
			DRMBalanceIterationBALAN iteration,
			DroitsSuspendusBalanceStocks droitsSuspendusBalanceStocks,
			EntrFisc entrepotFiscal,
			DateTime dernierJourDRM,
			VinAlc vinAlc,
			RapportErreurDematerialisation rapportErreur,
			bool estControleParametres)
		{
			if (droitsSuspendusBalanceStocks.SortiesPeriode == null)
			{
				droitsSuspendusBalanceStocks.SortiesPeriode = new DroitsSuspendusSortiesPeriode();
			}

			if (EstSortieSansPaiementDeDroits(iteration))
			{
				if (droitsSuspendusBalanceStocks.SortiesPeriode.SortiesSansPaiementDroits == null)
				{
					droitsSuspendusBalanceStocks.SortiesPeriode.SortiesSansPaiementDroits = new DroitsSuspendusSortiesSansPaiementDroits();
				}

				AjouterDroitsSuspendusSortiesSansPaiementDeDroits(iteration, droitsSuspendusBalanceStocks.SortiesPeriode.SortiesSansPaiementDroits, vinAlc, rapportErreur, estControleParametres);
			}
			else
			{
				// A taxable exit goes to suspended CRD sales when its circulation mode is R81 or R53,
				// or R51 under the CRD tax state.
				if (string.Compare(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) == 0)
				{
					if ((string.Compare(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) == 0 &&
					    iteration.ModeCircu == ModeCirculation.R51) ||
						iteration.ModeCircu == ModeCirculation.R81 || iteration.ModeCircu == ModeCirculation.R53)
					{
						if (droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDSuspendus == null)
						{
							droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDSuspendus = new SortiesAnnualisees();
						}

						// The amount is added to the annual aggregate (balise 43). The call below
						// then adds the same volume to a detail line.
						droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDSuspendus.AnneeCourante += DonnerVolumeSortie(iteration, vinAlc);

						// Balise 43
						iteration.CodeBalise = CodeBaliseEnum.Bordeaux_VenteFranceCRDDroitsSuspendus;

						// Balise 63
						AjouterVenteFranceCRDDetail(iteration, droitsSuspendusBalanceStocks, dernierJourDRM, vinAlc, rapportErreur, estControleParametres);
						return;
					}
				}

				// Acquitted CRD sales need one of two conditions. The first is an untaxed R51 exit
				// under CRD whose capsule is paid as acquitted according to the warehouse. The
				// second is a DSA with acquitted CRD. Within either case, only bulk-wine sales and
				// private-interest sales are counted.
				if ((string.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) &&
					iteration.ModeCircu == ModeCirculation.R51 &&
					string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase) &&
					iteration.TypeCapsule.HasValue
					&& EntrFiscRules.PaiementCapsule(iteration.TypeCapsule.Value, entrepotFiscal) == ModePaieCapsEnum.ACQUIT_CHEZVIT)
					|| DematerialisationRules.EstDSAAvecCRDAcquittes(iteration))
				{
					if (string.Equals(iteration.NatureMvt, MvtComptaMatNature.VenteVinEnVrac.GetDataValue(), StringComparison.Ordinal)
						|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.VenteInteretsPrives.GetDataValue(), StringComparison.Ordinal))
					{
						droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDAcquittes += DonnerVolumeSortie(iteration, vinAlc);
						droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDAcquittesSpecified = true;
						// Balise 44
						iteration.CodeBalise = CodeBaliseEnum.Bordeaux_VentesFranceCRDDroitsAcquittes;
						return;
					}
				}

				// Autre entrée non listée précedemment qui ne passe dans aucune condition jusqu'à présent.
				iteration.CodeBalise = CodeBaliseEnum.Inconnu;
			}
		}

		/// <summary>
		/// Ajoute des droits suspendus sorties is acquittés.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusBalanceStocks">La balance des stocks.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		private static void AjouterDroitsAcquittesSorties(DRMBalanceIterationBALAN iteration, DroitsSuspendusBalanceStocks droitsSuspendusBalanceStocks, VinAlc vinAlc)
		{
			if (droitsSuspendusBalanceStocks.SortiesPeriode == null)
			{
				droitsSuspendusBalanceStocks.SortiesPeriode = new DroitsSuspendusSortiesPeriode();
			}

			droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDAcquittes += DonnerVolumeSortie(iteration, vinAlc);
			droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDAcquittesSpecified = true;

			// Balise 44
			iteration.CodeBalise = CodeBaliseEnum.Bordeaux_VentesFranceCRDDroitsAcquittes;
		}

		/// <summary>
		/// Ajoute vente france crd detail.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusBalanceStocks">La balance des stocks.</param>
		/// <param name="dernierJourDRM">Le dernier jour de la DRM du mois.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void AjouterVenteFranceCRDDetail(DRMBalanceIterationBALAN iteration, DroitsSuspendusBalanceStocks droitsSuspendusBalanceStocks, DateTime dernierJourDRM, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
		{
			string jourMvt = string.Empty;
			// R81 movements keep their own day. All other modes are grouped on the last day of the
			// DRM. Example: an R51 sale on the 12th in a DRM ending on the 31st gets JourMvt "31".
			if (iteration.ModeCircu == ModeCirculation.R81)
			{
				jourMvt = iteration.Dt.Day.ToString(CultureInfo.CurrentCulture);
			}
			else
			{
				jourMvt = dernierJourDRM.Day.ToString(CultureInfo.CurrentCulture);
			}

			VentesFranceCRDSuspendusDetail ventesCrdSuspendus;
			// Lines are grouped by transport document number when there is one. Otherwise they are
			// grouped by day among the lines that have no number.
			if (!string.IsNullOrWhiteSpace(iteration.RefTitre))
			{
				ventesCrdSuspendus = droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDSuspendusDetail.FirstOrDefault(x => string.Equals(x.NumeroCRA, iteration.RefTitre, StringComparison.Ordinal));
			}
			else
			{
				ventesCrdSuspendus = droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDSuspendusDetail.FirstOrDefault(x => string.Equals(x.JourMvt, jourMvt, StringComparison.Ordinal) && string.IsNullOrEmpty(x.NumeroCRA));
			}

			if (ventesCrdSuspendus == null)
			{
				ventesCrdSuspendus = new VentesFranceCRDSuspendusDetail
				{
					JourMvt = jourMvt,
					NumeroCRA = iteration.RefTitre,
					VolumeSpecified = true
				};
				// A missing number on R81 is reported only when a new detail line is created,
				// because later lines merge into that existing line.
				if (iteration.ModeCircu == ModeCirculation.R81 && string.IsNullOrEmpty(iteration.RefTitre))
				{
					DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire"), !estControleParametres);
				}

				droitsSuspendusBalanceStocks.SortiesPeriode.VentesFranceCRDSuspendusDetail.Add(ventesCrdSuspendus);
			}

			// Volumes add up on the merged detail, so several movements sharing a number give a
			// single line.
			ventesCrdSuspendus.Volume += DonnerVolumeSortie(iteration, vinAlc);

			// Balise 63
			iteration.CodeBalise = CodeBaliseEnum.Bordeaux_VenteFranceCRDDetailDroitsSuspendus;
		}

		/// <summary>
		/// Dit si le mouvement est une sortie sans paiement de droits.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est une sortie sans paiement de droits.</returns>
		private static bool EstSortieSansPaiementDeDroits(DRMBalanceIterationBALAN iteration)
		{
			// This is the full set of natures declared without duty payment. It must stay in step
			// with the branches of the dispatcher below, or a line would enter this path and never
			// be filed.
			return
				EstDegustationConsomationFamiliale(iteration) ||
				EstAutreSortieSuspendue(iteration) ||
				EstDroitsSuspendusSortieDefinitive(iteration) ||
				EstEnvoiEmbouteillage(iteration) ||
				EstEnvoiTravailAFacon(iteration) ||
				EstEnvoiDistillation(iteration) ||
				EstEnvoiRelogement(iteration) ||
				EstRepliOuDeclassement(iteration) ||
				EstChangementDeCompteOuRevendication(iteration) ||
				EstMutageOuFabrication(iteration) ||
				EstSortieRevendicationVCI(iteration) ||
				EstAutresMouvementsInternes(iteration.NatureMvt);
		}

		/// <summary>
		/// Ajoute les droits suspendus sorties sans paiement de droits.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusSortiesSansPaiementDroits">Les droits suspendus sorties sans paiement.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void AjouterDroitsSuspendusSortiesSansPaiementDeDroits(DRMBalanceIterationBALAN iteration, DroitsSuspendusSortiesSansPaiementDroits droitsSuspendusSortiesSansPaiementDroits, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
		{
			// Order matters. A nature that matches several tests lands in the first branch that
			// matches.
			if (EstDegustationConsomationFamiliale(iteration))
			{
				droitsSuspendusSortiesSansPaiementDroits.ConsommationFamilialeDegustation += DonnerVolumeSortie(iteration, vinAlc);
				droitsSuspendusSortiesSansPaiementDroits.ConsommationFamilialeDegustationSpecified = true;
				// Balise 47
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_ConsoFamilialeDegustationDroitsSuspendus;
			}
			else if (EstEnvoiEmbouteillage(iteration) || EstEnvoiTravailAFacon(iteration) || EstEnvoiDistillation(iteration) || EstEnvoiRelogement(iteration))
			{
				if (droitsSuspendusSortiesSansPaiementDroits.MouvementsTemporaires == null)
				{
					droitsSuspendusSortiesSansPaiementDroits.MouvementsTemporaires = new MouvementsTemporaires();
				}

				AjouterDroitsSuspendusSansPaiementDroitsSortiesTemporaires(iteration, droitsSuspendusSortiesSansPaiementDroits.MouvementsTemporaires, vinAlc);
			}
			else if (
				EstRepliOuDeclassement(iteration) || EstChangementDeCompteOuRevendication(iteration) ||
				EstMutageOuFabrication(iteration) || EstSortieRevendicationVCI(iteration) ||
				EstAutresMouvementsInternes(iteration.NatureMvt))
			{
				if (droitsSuspendusSortiesSansPaiementDroits.MouvementsInternes == null)
				{
					droitsSuspendusSortiesSansPaiementDroits.MouvementsInternes = new DroitsSuspendusSortiesSansPaiementDroitsMouvementsinternes();
				}

				AjouterDroitsSuspendusSortiesInternes(iteration, droitsSuspendusSortiesSansPaiementDroits.MouvementsInternes, vinAlc);
			}
			else if (EstAutreSortieSuspendue(iteration))
			{
				droitsSuspendusSortiesSansPaiementDroits.AutresSorties += DonnerVolumeSortie(iteration, vinAlc);
				droitsSuspendusSortiesSansPaiementDroits.AutresSortiesSpecified = true;
				// Balise 48
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_AutresSortiesDroitsSuspendus;
			}
			else if (EstDroitsSuspendusSortieDefinitive(iteration))
			{
				droitsSuspendusSortiesSansPaiementDroits.SortiesDefinitives += DonnerVolumeSortie(iteration, vinAlc);
				droitsSuspendusSortiesSansPaiementDroits.SortiesDefinitivesSpecified = true;
				// C46 is replaced by C64 in the detail call below.
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_SortiesDefinitiveDroitsSuspendus;
				AjouterSortiesDefinitivesDetail(iteration, droitsSuspendusSortiesSansPaiementDroits, vinAlc, rapportErreur, estControleParametres);
			}
		}

		/// <summary>
		/// Ajoute les droits suspendus sans paiement droits sorties temporaires.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="mouvementsTemporaires">Les mouvements temporaires.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		private static void AjouterDroitsSuspendusSansPaiementDroitsSortiesTemporaires(DRMBalanceIterationBALAN iteration, MouvementsTemporaires mouvementsTemporaires, VinAlc vinAlc)
		{
			if (EstEnvoiEmbouteillage(iteration))
			{
				mouvementsTemporaires.Embouteillage += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsTemporaires.EmbouteillageSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_EmbouteillageSortiesDroitsSuspendus;
			}
			else if (EstEnvoiTravailAFacon(iteration))
			{
				mouvementsTemporaires.TravailAFacon += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsTemporaires.TravailAFaconSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_TravailAFaconSortiesDroitsSuspendus;
			}
			else if (EstEnvoiDistillation(iteration))
			{
				mouvementsTemporaires.DistillationAFacon += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsTemporaires.DistillationAFaconSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_DistillationAFaconSortiesDroitsSuspendus;
			}
			else if (EstEnvoiRelogement(iteration))
			{
				mouvementsTemporaires.Relogement += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsTemporaires.RelogementSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_RelogementSortiesDroitsSuspendus;
			}
		}

		/// <summary>
		/// Ajoute les droits suspendus sorties internes.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="mouvementsInternes">Les mouvements internes.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		public static void AjouterDroitsSuspendusSortiesInternes(DRMBalanceIterationBALAN iteration, DroitsSuspendusSortiesSansPaiementDroitsMouvementsinternes mouvementsInternes, VinAlc vinAlc)
		{
			Lanlavik.Requires.NotNull(mouvementsInternes, "mouvementsInternes");
			Lanlavik.Requires.NotNull(iteration, "iteration");
			if (EstRepliOuDeclassement(iteration))
			{
				mouvementsInternes.ReplisDeclassementTransfertChangementAppellation += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsInternes.ReplisDeclassementTransfertChangementAppellationSpecified = true;
				if (string.Equals(iteration.NatureMvt, MvtComptaMatNature.DeclassementCoteControle.GetDataValue(), StringComparison.Ordinal))
				{
					AjouterReplisDeclassementTransfertChangementAppellationDetail(mouvementsInternes, DonnerVolumeSortie(iteration, vinAlc), TypeMvtRepDecTraType.DECLASSEMENT);
				}
				else
				{
					AjouterReplisDeclassementTransfertChangementAppellationDetail(mouvementsInternes, DonnerVolumeSortie(iteration, vinAlc), TypeMvtRepDecTraType.REPLI);
				}

				mouvementsInternes.RepliDeclaTransfChgtAppellationDetailSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_ReplisDeclassementSortiesDroitsSuspendus;
			}
			else if (EstChangementDeCompteOuRevendication(iteration))
			{
				mouvementsInternes.ReplisDeclassementTransfertChangementAppellation += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsInternes.ReplisDeclassementTransfertChangementAppellationSpecified = true;
				AjouterReplisDeclassementTransfertChangementAppellationDetail(mouvementsInternes, DonnerVolumeSortie(iteration, vinAlc), TypeMvtRepDecTraType.CHANGEMENT_COMPTE_APPELLATION);
				mouvementsInternes.RepliDeclaTransfChgtAppellationDetailSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_ReplisDeclassementSortiesDroitsSuspendus;
			}
			else if (EstMutageOuFabrication(iteration))
			{
				mouvementsInternes.FabricationAutreProduit += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsInternes.FabricationAutreProduitSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_FabricationAutresProduitsDroitsSuspendus;
			}
			else if (EstSortieRevendicationVCI(iteration))
			{
				mouvementsInternes.RevendicationVCI += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsInternes.RevendicationVCISpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_RevendicationVCIDroitsSuspendus;
			}
			else if (EstAutresMouvementsInternes(iteration.NatureMvt))
			{
				mouvementsInternes.AutresMouvementsInternes += DonnerVolumeSortie(iteration, vinAlc);
				mouvementsInternes.AutresMouvementsInternesSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.Bordeaux_AutresMouvementsInternesDroitsSuspendus;
			}
		}

		/// <summary>
		/// Dit si le mouvement est un envoi à l'embouteillage.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un envoi à l'embouteillage.</returns>
		private static bool EstEnvoiEmbouteillage(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.EnvoiEmbouteillage.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est un droit suspendu sortie définitive.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un droit suspendu sortie définitive.</returns>
		private static bool EstDroitsSuspendusSortieDefinitive(DRMBalanceIterationBALAN iteration)
		{
			// An R52 exit without relogement (empty or NON) counts as a definitive exit. With
			// relogement set to OUI, a bulk sale is a relogement send instead.
			return iteration.ModeCircu == ModeCirculation.R52
				&& (string.IsNullOrWhiteSpace(iteration.Relogement) || string.Equals(iteration.Relogement, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Dit si le mouvement est un envoi à autre travail à façon.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un envoi à autre travail à façon.</returns>
		private static bool EstEnvoiTravailAFacon(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.EnvoiFab.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.EnvoiElaboration.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est un envoi à la distillation.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un envoi à la distillation.</returns>
		private static bool EstEnvoiDistillation(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.EnvoiDistillation.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est un envoi à un relogement ou changment AOC.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est un envoi à un relogement ou changment AOC.</returns>
		private static bool EstEnvoiRelogement(DRMBalanceIterationBALAN iteration)
		{
			bool envoiAOCRelogement = string.Equals(iteration.NatureMvt, MvtComptaMatNature.VenteVinEnVrac.GetDataValue(), StringComparison.Ordinal)
				&& iteration.ModeCircu == ModeCirculation.R52
				&& string.Equals(iteration.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
			bool envoiAOConversionOuChangement = string.Equals(iteration.NatureMvt, MvtComptaMatNature.ChangementAOC.GetDataValue(), StringComparison.Ordinal);
			return envoiAOCRelogement || envoiAOConversionOuChangement;
		}

		/// <summary>
		/// Dit si le mouvement est une mutation, une fabrication de produit ou une manipulation.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est une mutation, une fabrication de produit ou une manipulation.</returns>
		private static bool EstMutageOuFabrication(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.Mutage.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.TriageDesRacb.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.ExportFabComVin.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est autre mouvements internes.
		/// </summary>
		/// <param name="natureMvt">La nature du mouvement.</param>
		/// <returns>Booléen indiquant si le mouvement est un autre mouvement interne.</returns>
		private static bool EstAutresMouvementsInternes(string natureMvt)
		{
			return string.Equals(natureMvt, MvtComptaMatNature.ExportVin.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.ProduitIntermediaire.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.ExportAutres.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.ExportAlcools.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.ExportSpiritueux.GetDataValue(), StringComparison.Ordinal)

				|| string.Equals(natureMvt, MvtComptaMatNature.EnvoiConsommation.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.EnlevementChezProducteur.GetDataValue(), StringComparison.Ordinal)

				|| string.Equals(natureMvt, MvtComptaMatNature.ModificationTitre.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(natureMvt, MvtComptaMatNature.DistributionGratuite.GetDataValue(), StringComparison.Ordinal)
				|| MvtComptaMatNatureRules.EstMouvementDiversManipulation(natureMvt);
		}

		/// <summary>
		/// Dit si le mouvement est une dégustation ou consomation familiale.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>Booléen indiquant si le mouvement est une dégustation ou consomation familiale.</returns>
		private static bool EstDegustationConsomationFamiliale(DRMBalanceIterationBALAN iteration)
		{
			return (string.Equals(iteration.NatureMvt, MvtComptaMatNature.ConsommationFamille.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.ConsommationDegustation.GetDataValue(), StringComparison.Ordinal))
				&& string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Dit si le mouvement est une autre sortie suspendue.
		/// </summary>
		/// <param name="iteration">L'itération.</param>
		/// <returns>Booléen indiquant si le mouvement est une autre sortie suspendue.</returns>
		internal static bool EstAutreSortieSuspendue(DRMBalanceIterationBALAN iteration)
		{
			// AutreEntree counts as another exit only when the line is an exit. Inventory
			// shortfalls, VCI destruction, cession receipts and distillery sends always count as
			// other exits.
			return (string.Equals(iteration.NatureMvt, MvtComptaMatNature.AutreEntree.GetDataValue(), StringComparison.Ordinal) && DematerialisationRules.EstSortie(iteration))
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.ManquantInventaire.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.DestructionVCI.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.QuittanceCession.GetDataValue(), StringComparison.Ordinal)
				|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.EnvoiEnDistillerie.GetDataValue(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Dit si le mouvement est une autre entrée suspendue.
		/// </summary>
		/// <param name="iteration">L'itération.</param>
		/// <returns>Booléen indiquant si le mouvement est une autre entrée suspendue.</returns>
		private static bool EstAutreEntree(DRMBalanceIterationBALAN iteration)
		{
			return string.Equals(iteration.NatureMvt, MvtComptaMatNature.AutreEntree.GetDataValue(), StringComparison.Ordinal)
				&& DematerialisationRules.EstEntree(iteration);
		}

		/// <summary>
		/// Dit si le mouvement est une autre entrée suspendue.
		/// </summary>
		/// <param name="iteration">L'itération.</param>
		/// <returns>Booléen indiquant si le mouvement est une autre entrée suspendue.</returns>
		private static bool EstReplacementSuspension(DRMBalanceIterationBALAN iteration)
		{
			// Reintegrations and bulk purchases or sales with compensation are replacements under
			// suspension. Without compensation, they count as purchases or reintegrations.
			return (string.Equals(iteration.NatureMvt, MvtComptaMatNature.Reintegration.GetDataValue(), StringComparison.Ordinal)
					|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.AchatVinEnVrac.GetDataValue(), StringComparison.Ordinal)
					|| string.Equals(iteration.NatureMvt, MvtComptaMatNature.VenteVinEnVrac.GetDataValue(), StringComparison.Ordinal))
				&& iteration.AvecCompensation;
		}

		#endregion

		/// <summary>
		/// Contrôle les anomalies sur le changement de compte et la revendication
		/// </summary>
		/// <param name="dicBalisesIterations">Le dictionnaire des balises iterations</param>
		/// <param name="listeVinAlc">la liste des VinAlc</param>
		/// <param name="rapportErreur">Le sommaire qui est l'entité métier de l'édition des anomalies.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		/// <returns>Le resultat metier qui est vide</returns>
		/// Nommage du paramètre <c>dicBalisesIterations</c> : <c>dicBalisesIterations</c> pour dictionnaire des <c>balises itérations</c>.
		public static BusinessResult ControlerDictionnaireBalisesIterations(Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, List<VinAlc> listeVinAlc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
		{
			Lanlavik.Requires.NotNull(dicBalisesIterations, "dicBalisesIterations");
			Lanlavik.Requires.NotNull(listeVinAlc, "listeVinAlc");
			BusinessResult resultatMetier = new BusinessResult();
			decimal volumeEffTotal40 = 0;
			decimal volumeEffTotal53 = 0;
			List<ErreurDematerialisation> listeErreurChgtCompteRev = new List<ErreurDematerialisation>();
			// Account changes and claims must balance between C40 entries and C53 exits. If the
			// totals differ, every such line is reported. Example: 10 in and 8 out reports all the
			// lines on both sides.
			foreach (KeyValuePair<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> balise in dicBalisesIterations)
			{
				if (balise.Key == CodeBaliseEnum.Bordeaux_RepliDeclassementDroitsSuspendus)
				{
					foreach (DRMBalanceIterationBALAN iteration in balise.Value)
					{
						if (EstChangementDeCompteOuRevendication(iteration))
						{
							VinAlc familleVA = listeVinAlc.Find(v => object.Equals(v.Id, iteration.VinAlcId));
							volumeEffTotal40 += DonnerVolumeEntree(iteration, familleVA);
							listeErreurChgtCompteRev.Add(new ErreurDematerialisation
							{
								Bloquant = !estControleParametres,
								CodeArticle = iteration.ProduitCode,
								DateMouvement = iteration.Dt,
								RaisonRejet = DonnerRaisonRejetChangementDeCompteOuRevendication(iteration),
								Reference = iteration.ReferencePiece,
								Volume = DonnerVolumeEntree(iteration, familleVA),
								Sens = iteration.Sens,
							});
						}
					}
				}
				else if (balise.Key == CodeBaliseEnum.Bordeaux_ReplisDeclassementSortiesDroitsSuspendus)
				{
					foreach (DRMBalanceIterationBALAN iteration in balise.Value)
					{
						if (EstChangementDeCompteOuRevendication(iteration))
						{
							VinAlc familleVA = listeVinAlc.Find(v => object.Equals(v.Id, iteration.VinAlcId));
							volumeEffTotal53 += DonnerVolumeSortie(iteration, familleVA);
							listeErreurChgtCompteRev.Add(new ErreurDematerialisation
							{
								Bloquant = !estControleParametres,
								CodeArticle = iteration.ProduitCode,
								DateMouvement = iteration.Dt,
								RaisonRejet = DonnerRaisonRejetChangementDeCompteOuRevendication(iteration),
								Reference = iteration.ReferencePiece,
								Volume = DonnerVolumeSortie(iteration, familleVA),
								Sens = iteration.Sens,
							});
						}
					}
				}

				// Negative volumes are checked for every balise, not only C40 and C53.
				DematerialisationRules.ControlerVolumesNegatifs(rapportErreur, balise, estControleParametres);
			}

			if (volumeEffTotal40 != volumeEffTotal53)
			{
				// The report is required only when there is an imbalance to record.
				Lanlavik.Requires.NotNull(rapportErreur, "rapportErreur");
				foreach (ErreurDematerialisation erreur in listeErreurChgtCompteRev)
				{
					rapportErreur.Erreurs.Add(erreur);
				}
			}

			return resultatMetier;
		}

		/// <summary>
		/// Donne le raison du rejet pour le changement de compte.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <returns>La raison du rejet.</returns>
		private static string DonnerRaisonRejetChangementDeCompteOuRevendication(DRMBalanceIterationBALAN iteration)
		{
			string raisonRejet = string.Empty;
			if (EstChangementDeCompte(iteration))
			{
				raisonRejet = ObtenirRessourceDRMDematerialisee("ChangementDeCompteVolumeDifferents");
			}
			else if (EstRevendication(iteration))
			{
				raisonRejet = ObtenirRessourceDRMDematerialisee("RevendicationVolumeDifferents");
			}

			return raisonRejet;
		}

		/// <summary>
		/// Complète les itérations natures BALAN des produits dérivés
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="dematBordeaux">Le dématérialisation Bordeaux.</param>
		/// <param name="dicBalisesIterations">Le dico des balises iterations.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		/// <param name="paramEntrFisc">Le param Région de l'entrepôt.</param>
		private static void TraiterProduitsDerives(
			DRMBalanceIterationBALAN iteration,
			MessageInterprofession dematBordeaux,
			Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
			RapportErreurDematerialisation rapportErreur,
			bool estControleParametres,
			VinAlc vinAlc,
			ParamEntrFisc paramEntrFisc)
		{
			// Traitement des produits dérivés
			if (string.Equals(iteration.ProduitDerive, ProduitDerive.DRAB.GetDataValue(), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(iteration.ProduitDerive, ProduitDerive.DRAR.GetDataValue(), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(iteration.ProduitDerive, ProduitDerive.DRA.GetDataValue(), StringComparison.OrdinalIgnoreCase)) // Lies
			{
				// Derived products share the suspended-product list and the label key with wines.
				// A wine and a derived product with the same label are therefore merged.
				DroitsSuspendusProduit droitsSuspendusProduit = dematBordeaux.DeclarationRecapitulative.DroitsSuspendus.Produit.FirstOrDefault(
					x => string.Compare(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase) == 0);
				if (droitsSuspendusProduit == null)
				{
					droitsSuspendusProduit = new DroitsSuspendusProduit
					{
						BalanceStocks = new DroitsSuspendusBalanceStocks(),
						LibellePersonnalise = iteration.LibelleCIEL
					};
					droitsSuspendusProduit.CodeInao = DonnerCodeInaoDRAouLieBordeaux(iteration.ProduitDerive, paramEntrFisc.EstRegroupeProduitDerive);
					if (!string.IsNullOrEmpty(droitsSuspendusProduit.CodeInao))
					{
						droitsSuspendusProduit.CodeInaoSpecified = true;
					}

					dematBordeaux.DeclarationRecapitulative.DroitsSuspendus.Produit.Add(droitsSuspendusProduit);
				}

				if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.DroitSuspendu)
				{
					if (DematerialisationRules.EstEntree(iteration))
					{
						AjouterProduitsDerivesDroitsDroitsSuspendusEntrees(iteration, droitsSuspendusProduit.BalanceStocks);
					}
					else if (DematerialisationRules.EstSortie(iteration))
					{
						AjouterProduitsDerivesDroitsDroitsSuspendusSorties(iteration, droitsSuspendusProduit.BalanceStocks);
						droitsSuspendusProduit.Observations = DematerialisationRules.CompleterObservations(droitsSuspendusProduit.Observations, iteration.Observations);
					}

					DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
				}
				else if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StockInitial)
				{
					// Derived products use the raw effective volume, without litre or pure-alcohol
					// conversion.
					droitsSuspendusProduit.BalanceStocks.StockDebutPeriode += iteration.VolEffEntree;

					// Balise 66
					iteration.CodeBalise = CodeBaliseEnum.Bordeaux_StockDroitsSuspendus;
				}

				droitsSuspendusProduit.BalanceStocks.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(
					iteration,
					droitsSuspendusProduit.BalanceStocks.StockFinPeriode,
					vinAlc);
				dematBordeaux.DeclarationRecapitulative.DroitsSuspendus.StockEpuise = false;
				return;
			}

			// A partir de cette condition les produits dérivés ne sont pas gérés dans les itérations BALAN
			bool estErreurBloquante = !string.Equals(iteration.ProduitDerive, ProduitDerive.DL.GetDataValue(), StringComparison.OrdinalIgnoreCase);
			if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StockInitial)
			{
				DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(
					iteration,
					rapportErreur,
					ObtenirRessourceRapportErreur("ProduitNonGere"),
					estErreurBloquante);
			}
			else
			{
				DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(
					iteration,
					rapportErreur,
					ObtenirRessourceRapportErreur("MouvementNonReprisSurDRM"),
					estErreurBloquante);
			}
		}

		/// <summary>
		/// Donne le Code INAO du produit dérivé en fonction de la région
		/// </summary>
		/// <param name="codeProduitDeriveId"> Le code int du produit dérivé</param>
		/// <param name="estRegroupeProduitDerive"> Si on doit regroupé les produits dérivés.</param>
		/// <returns> Le code Inao </returns>
		private static string DonnerCodeInaoDRAouLieBordeaux(string codeProduitDeriveId, bool estRegroupeProduitDerive)
		{
			// When derived products are grouped, all of them share the single regrouping INAO
			// code.
			if (!estRegroupeProduitDerive)
			{
				return DematerialisationRules.DonnerCodeInaoDRAouLie(codeProduitDeriveId);
			}

			return CodeInaoRegroupementDRALie;
		}

		/// <summary>
		/// Ajoute les droits suspendus produit droits suspendus entrées.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusBalanceStocks">La balance des stocks.</param>
		private static void AjouterProduitsDerivesDroitsDroitsSuspendusEntrees(DRMBalanceIterationBALAN iteration, DroitsSuspendusBalanceStocks droitsSuspendusBalanceStocks)
		{
			if (droitsSuspendusBalanceStocks.EntreesPeriode == null)
			{
				droitsSuspendusBalanceStocks.EntreesPeriode = new DroitsSuspendusEntreesPeriode();
			}

			droitsSuspendusBalanceStocks.EntreesPeriode.VolumeProduit += iteration.VolEffEntree;
			droitsSuspendusBalanceStocks.EntreesPeriode.VolumeProduitSpecified = true;
			iteration.CodeBalise = CodeBaliseEnum.Bordeaux_VolumeProduitDroitsSuspendus;
		}

		/// <summary>
		/// Ajoute le produits dérivés sorties.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusBalanceStocks">La balance des stocks.</param>
		private static void AjouterProduitsDerivesDroitsDroitsSuspendusSorties(DRMBalanceIterationBALAN iteration, DroitsSuspendusBalanceStocks droitsSuspendusBalanceStocks)
		{
			if (droitsSuspendusBalanceStocks.SortiesPeriode == null)
			{
				droitsSuspendusBalanceStocks.SortiesPeriode = new DroitsSuspendusSortiesPeriode();
			}

			if (droitsSuspendusBalanceStocks.SortiesPeriode.SortiesSansPaiementDroits == null)
			{
				droitsSuspendusBalanceStocks.SortiesPeriode.SortiesSansPaiementDroits = new DroitsSuspendusSortiesSansPaiementDroits();
			}

			droitsSuspendusBalanceStocks.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties += iteration.VolEffSortie;
			droitsSuspendusBalanceStocks.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = true;

			// Balise 48
			iteration.CodeBalise = CodeBaliseEnum.Bordeaux_AutresSortiesDroitsSuspendus;
			// The text is appended to the line's observations. The caller then copies it into the
			// product.
			iteration.Observations = DematerialisationRules.CompleterObservations(iteration.Observations, "Envoi en distillerie");
		}

		/// <summary>
		/// Ajoute les sorties definitives détail.
		/// </summary>
		/// <param name="iteration">L'itération BALAN.</param>
		/// <param name="droitsSuspendusSansPaiementDroit">Les droits suspendus sans paiement de droit.</param>
		/// <param name="vinAlc">Le VinAlc.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void AjouterSortiesDefinitivesDetail(DRMBalanceIterationBALAN iteration, DroitsSuspendusSortiesSansPaiementDroits droitsSuspendusSansPaiementDroit, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
		{
			// Definitive-exit details merge on document number and purchase contract, ignoring
			// case. The day comes from the first line only.
			SortiesDefinitivesDetail sortiesDefinitives = droitsSuspendusSansPaiementDroit.SortiesDefinitivesDetail.FirstOrDefault(x =>
				string.Equals(x.NumeroCRA, iteration.RefTitre, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(x.ContratAchat, iteration.NrContratAchat, StringComparison.OrdinalIgnoreCase));
			if (sortiesDefinitives == null)
			{
				sortiesDefinitives = new SortiesDefinitivesDetail
				{
					NumeroCRA = iteration.RefTitre,
					ContratAchat = iteration.NrContratAchat,
					JourMvt = iteration.Dt.Day.ToString(CultureInfo.CurrentCulture),
					VolumeSpecified = true
				};

				// Le champ N°CRA est obligatoire pour les sorties d'alcool en relogement ou en distillerie
				if (iteration.ModeCircu == ModeCirculation.R52
					&& string.IsNullOrEmpty(iteration.RefTitre)
					&& !string.Equals(iteration.NatureMvt, MvtComptaMatNature.ChangementAOC.GetDataValue(), StringComparison.OrdinalIgnoreCase))
				{
					DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire"), !estControleParametres);
				}

				droitsSuspendusSansPaiementDroit.SortiesDefinitivesDetail.Add(sortiesDefinitives);
			}

			sortiesDefinitives.Volume += DonnerVolumeSortie(iteration, vinAlc);

			// Balise 64
			iteration.CodeBalise = CodeBaliseEnum.Bordeaux_SortiesDefinitiveDetailDroitsSuspendus;
		}
		#endregion

		#region Compte CRD et D

		/// <summary>
		/// Permet d'ajouter un mouvement capsule en le routant.
		/// </summary>
		/// <param name="iteration">L'itération CAPSU.</param>
		/// <param name="dematBordeaux">Le dématérialisation Bordeaux.</param>
		/// <param name="dicBalisesIterationsCAPSUDemat">Le dico des balises iterations capsules.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void TraiterCapsules(DRMBalanceIterationCAPSUDemat iteration, MessageInterprofession dematBordeaux, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationsCAPSUDemat, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
		{
			TypeCapsuleEnum? typeCapsule = DematerialisationRules.DonnerTypeCapsule(iteration);
			CategorieFiscaleCapsuleEnum? categorieFiscal = DematerialisationXMLRules.DonnerCategorieFiscaleCapsule(iteration);
			// A capsule line without a type or fiscal category is skipped without being reported.
			if (!typeCapsule.HasValue || !categorieFiscal.HasValue)
			{
				return;
			}

			if (string.Equals(iteration.DetentionDroit, DetentionDroitCode.Acquitte, StringComparison.Ordinal))
			{
				// Capsules held as acquitted are reported, but they are still added to the CRD
				// account.
				DematerialisationRules.CompleterRapportErreurDepuisIterationCAPSU(iteration, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CapsuleCRDEnAcquitte"), estControleParametres);
			}

			// CRD accounts are unique per pair of capsule type and fiscal category.
			CompteCRD value = dematBordeaux.DeclarationRecapitulative.CompteCRD.FirstOrDefault(x => x.TypeCapsule == typeCapsule
					&& x.CategorieFiscaleCapsules == categorieFiscal);

			if (value == null)
			{
				value = new CompteCRD
				{
					CategorieFiscaleCapsules = categorieFiscal.Value,
					TypeCapsule = typeCapsule.Value
				};
				dematBordeaux.DeclarationRecapitulative.CompteCRD.Add(value);
			}

			DematerialisationXMLRules.AjouterCentilisation(value, iteration, dicBalisesIterationsCAPSUDemat, TypeDRMPortailDemat.BORDE, rapportErreur, estControleParametres);
		}
		#endregion

		#region Titre mouvement

		/// <summary>
		/// Permet d'ajouter les documents d'accompagnements.
		/// </summary>
		/// <param name="listeIterationsTitreMouvement">La liste des itérations titre mouvement.</param>
		/// <param name="dematBordeaux">Le dématérialisation Bordeaux.</param>
		/// <param name="entrFisc">L'entrepôt fiscal.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void TraiterTitresMouvements(List<DRMListeTitreIterationTITREMVT> listeIterationsTitreMouvement, MessageInterprofession dematBordeaux, EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
		{
			dematBordeaux.DeclarationRecapitulative.DocumentAccompagnement.AddRange(DematerialisationXMLRules.AjouterDocumentAccompagnement(listeIterationsTitreMouvement, entrFisc, rapportErreur, estControleParametres));
		}
		#endregion

		#region Relevé non apurement

		/// <summary>
		/// Permet d'ajouter les relevés non apurement.
		/// </summary>
		/// <param name="listeIterationsNAPUR">La liste des itérations NAPUR.</param>
		/// <param name="dematBordeaux">Le dématérialisation Bordeaux.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		private static void TraiterReleveNonApurement(List<DRMBalanceIterationNAPUR> listeIterationsNAPUR, MessageInterprofession dematBordeaux, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
		{
			dematBordeaux.DeclarationRecapitulative.ReleveNonApurement.AddRange(DematerialisationXMLRules.AjouterReleverNonApurement(listeIterationsNAPUR, rapportErreur, estControleParametres));
		}
		#endregion

		/// <summary>
		/// Post traitement sur le monolithe dématérialisé Bordeaux après la complétion.
		/// </summary>
		/// <param name="stockReserve">Le stock réservé du XML dématérialisé.</param>
		/// <param name="nbDecimalesVolume">Le nombre décimales du volume.</param>
		private static void TraiterDematBordeauxApresCompletionStockReserve(StockReserve stockReserve, int nbDecimalesVolume)
		{

			if (stockReserve != null)
			{
				foreach (StockReserveProduit produit in stockReserve.StockReserveProduit)
				{
					// Reserved-stock volumes are rounded to the volume decimals only at this final
					// stage, after all lines have been merged.
					produit.Volume = DematerialisationRules.FormaterVolumes(produit.Volume, nbDecimalesVolume);
				}
			}
		}

		/// <summary>
		/// Dit si la mouvement interne est à zéro.
		/// </summary>
		/// <param name="mvtInterne">Le mouvement interne.</param>
		/// <returns>Booléen indiquant si la mouvement interne est à zéro.</returns>
		private static bool EstMouvementInterneAZero(DroitsSuspendusMouvementsInternes mvtInterne)
		{
			bool retour = true;
			if (mvtInterne != null)
			{
				retour = (mvtInterne.IntegrationVCIAgree == decimal.Zero)
					&& (mvtInterne.Manipulations == decimal.Zero)
					&& (mvtInterne.RepliDeclaTransfChgtAppellationDetail.Count == 0)
					&& (mvtInterne.ReplisDeclassementTransfertChangementAppellation == decimal.Zero);
			}

			return retour;
		}

		/// <summary>
		/// Dit si le mouvement tempotaire est à zéro.
		/// </summary>
		/// <param name="mouvementsTemporaires">Le mouvement temporaire.</param>
		/// <returns>Booléen indiquant si le mouvement tempotaire est à zéro.</returns>
		private static bool EstMouvementsTemporairesAZero(MouvementsTemporaires mouvementsTemporaires)
		{
			bool retour = true;
			if (mouvementsTemporaires != null)
			{
				retour = (mouvementsTemporaires.DistillationAFacon == decimal.Zero)
					&& (mouvementsTemporaires.Embouteillage == decimal.Zero)
					&& (mouvementsTemporaires.Relogement == decimal.Zero)
					&& (mouvementsTemporaires.TravailAFacon == decimal.Zero);
			}

			return retour;
		}

		/// <summary>
		/// Dit si le replacement est à zéro.
		/// </summary>
		/// <param name="replacements">Les replacements.</param>
		/// <returns>Booléen indiquant si le replacement est à zéro.</returns>
		private static bool EstReplacementAZero(DroitsSuspendusReplacements replacements)
		{
			bool retour = true;
			if (replacements != null)
			{
				retour = replacements.ReplacementSuspension.Count == 0;
			}

			return retour;
		}

		/// <summary>
		/// Dit si l'entrée période est à zéro.
		/// </summary>
		/// <param name="entreePeriode">L'entrée période.</param>
		/// <returns>Booléen indiquant si l'entrée période est à zéro.</returns>
		private static bool EstEntreePeriodeAZero(DroitsSuspendusEntreesPeriode entreePeriode)
		{
			bool retour = true;
			if (entreePeriode != null)
			{
				retour = (entreePeriode.AchatsReintegrations == decimal.Zero)
					&& (entreePeriode.AutresEntrees == decimal.Zero)
					&& EstMouvementsTemporairesAZero(entreePeriode.MouvementsTemporaires)
					&& EstReplacementAZero(entreePeriode.Replacements)
					&& (entreePeriode.VolumeProduit == decimal.Zero)
					&& EstMouvementInterneAZero(entreePeriode.MouvementsInternes);
			}

			return retour;
		}

		/// <summary>
		/// Dit si le mouvement interne est à zéro.
		/// </summary>
		/// <param name="mvtInterne">Le mouvement interne.</param>
		/// <returns>Booléen indiquant si la mouvement interne est à zéro.</returns>
		private static bool EstSortieMouvementsinternesAZero(DroitsSuspendusSortiesSansPaiementDroitsMouvementsinternes mvtInterne)
		{
			bool retour = true;
			if (mvtInterne != null)
			{
				retour = (mvtInterne.AutresMouvementsInternes == decimal.Zero)
					&& (mvtInterne.FabricationAutreProduit == decimal.Zero)
					&& (mvtInterne.RepliDeclaTransfChgtAppellationDetail.Count == 0)
					&& (mvtInterne.ReplisDeclassementTransfertChangementAppellation == decimal.Zero)
					&& (mvtInterne.RevendicationVCI == decimal.Zero);
			}

			return retour;
		}

		/// <summary>
		/// Dit si le sorties sans paiement de droits sont à zéro.
		/// </summary>
		/// <param name="sortiesSansPaiementDroits">Les sorties sans paiement de droits.</param>
		/// <returns>Booléen indiquant si le sorties sans paiement de droits sont à zéro.</returns>
		private static bool EstSortiesSansPaiementDroitsAZero(DroitsSuspendusSortiesSansPaiementDroits sortiesSansPaiementDroits)
		{
			bool retour = true;
			if (sortiesSansPaiementDroits != null)
			{
				retour = (sortiesSansPaiementDroits.AutresSorties == decimal.Zero)
					&& (sortiesSansPaiementDroits.ConsommationFamilialeDegustation == decimal.Zero)
					&& (sortiesSansPaiementDroits.SortiesDefinitives == decimal.Zero)
					&& EstSortieMouvementsinternesAZero(sortiesSansPaiementDroits.MouvementsInternes)
					&& (sortiesSansPaiementDroits.SortiesDefinitivesDetail.Count == 0)
					&& EstMouvementsTemporairesAZero(sortiesSansPaiementDroits.MouvementsTemporaires);
			}

			return retour;
		}

		/// <summary>
		/// Dit si les sorties annualisées sont à zéro.
		/// </summary>
		/// <param name="sortiesAnnualisees">Les sorties annualisées.</param>
		/// <returns>Booléen indiquant si le sorties annualisées sont à zéro.</returns>
		private static bool EstSortiesAnnualiseesAZero(SortiesAnnualisees sortiesAnnualisees)
		{
			// A missing annual sales section counts as zero.
			return sortiesAnnualisees == null || (sortiesAnnualisees.AnneeCourante == decimal.Zero && sortiesAnnualisees.AnneePrecedente == decimal.Zero);
		}

		/// <summary>
		/// Dit si les sorties périodes sont à zéro.
		/// </summary>
		/// <param name="sortiesPeriode">Les sorties périodes.</param>
		/// <returns>Booléen indiquant si le sorties périodes sont à zéro.</returns>
		private static bool EstSortiePeriodeAZero(DroitsSuspendusSortiesPeriode sortiesPeriode)
		{
			bool retour = true;
			if (sortiesPeriode != null)
			{
				retour = (sortiesPeriode.VentesFranceCRDAcquittes == decimal.Zero)
					&& EstSortiesSansPaiementDroitsAZero(sortiesPeriode.SortiesSansPaiementDroits)
					&& EstSortiesAnnualiseesAZero(sortiesPeriode.VentesFranceCRDSuspendus)
					&& (sortiesPeriode.VentesFranceCRDSuspendusDetail.Count == 0);
			}

			return retour;
		}

		/// <summary>
		/// Dit si l'entrée capsule est à zéro.
		/// </summary>
		/// <param name="entreeCapsule">L'entrée capsule.</param>
		/// <returns>Booléen indiquant si l'entrée capsule est à zéro.</returns>
		private static bool EstStockAZeroEntreeCapsule(Entreescapsules entreeCapsule)
		{
			bool retour = true;
			if (entreeCapsule != null)
			{
				retour = (entreeCapsule.Achats == 0)
					&& (entreeCapsule.Excedents == 0)
					&& (entreeCapsule.Retours == 0);
			}

			return retour;
		}

		/// <summary>
		/// Dit si la sorties capsule est à zéro.
		/// </summary>
		/// <param name="sortieCapsule">La sortie capsule.</param>
		/// <returns>Booléen indiquant si la sortie capsule est à zéro.</returns>
		private static bool EstStockAZeroSortieCapsule(Sortiescapsules sortieCapsule)
		{
			bool retour = true;
			if (sortieCapsule != null)
			{
				retour = (sortieCapsule.Destructions == 0)
						&& (sortieCapsule.Manquants == 0)
						&& (sortieCapsule.Utilisations == 0);
			}

			return retour;
		}

		/// <summary>
		/// Supprime les stocks à zéro sur les centilisations de capsules.
		/// </summary>
		/// <param name="declaration">La déclaration récapitulative.</param>
		private static void SupprimerStockAZeroCapsule(DeclarationRecapitulative declaration)
		{
			// Centilisations are collected first and removed afterwards, because removing from a
			// list while enumerating it throws.
			bool aSupprimer;
			List<CompteCRDCentilisation> listeCentilisationASupprimer = new List<CompteCRDCentilisation>();
			foreach (CompteCRD crd in declaration.CompteCRD)
			{
				listeCentilisationASupprimer.Clear();
				foreach (CompteCRDCentilisation centilisation in crd.Centilisation)
				{
					aSupprimer = true;
					if (centilisation.StockDebutPeriode != 0
						|| centilisation.StockFinPeriode != 0
						|| !EstStockAZeroEntreeCapsule(centilisation.EntreesCapsules)
						|| !EstStockAZeroSortieCapsule(centilisation.SortiesCapsules))
					{
						aSupprimer = false;
					}

					if (aSupprimer)
					{
						listeCentilisationASupprimer.Add(centilisation);
					}
				}

				foreach (CompteCRDCentilisation itemASupprimer in listeCentilisationASupprimer)
				{
					crd.Centilisation.Remove(itemASupprimer);
				}
			}

			// CRD accounts left with no centilisation are removed as well.
			declaration.CompteCRD.RemoveAll(crd => crd.Centilisation.Count == 0);
		}

		/// <summary>
		/// Supprime les stocks à zéro dans la déclaration récapitulative dématérialisée Bordeaux.
		/// </summary>
		/// <param name="dematBordeaux">Le dématérialisation Bordeaux generèe.</param>
		private static void SupprimerStockAZero(MessageInterprofession dematBordeaux)
		{
			if (dematBordeaux.DeclarationRecapitulative.DroitsSuspendus != null)
			{
				SupprimerStockAZeroEnSuspension(dematBordeaux.DeclarationRecapitulative.DroitsSuspendus);
			}

			SupprimerStockAZeroCapsule(dematBordeaux.DeclarationRecapitulative);
		}

		/// <summary>
		/// Supprime les stocks à zéro dans la section en suspension.
		/// </summary>
		/// <param name="droitsSuspendus">La section Droits suspendus.</param>
		private static void SupprimerStockAZeroEnSuspension(DroitsSuspendus droitsSuspendus)
		{
			if (droitsSuspendus.Produit != null)
			{
				List<DroitsSuspendusProduit> droitsSuspendusProduitSupprimes = new List<DroitsSuspendusProduit>();
				foreach (DroitsSuspendusProduit droitsSuspendusProduit in droitsSuspendus.Produit)
				{
					bool aSupprimer = true;
					// A product with no stock balance is always removed. Otherwise it is kept when
					// its start stock, end stock, entries or exits hold anything non-zero.
					if (droitsSuspendusProduit.BalanceStocks != null)
					{
						if (droitsSuspendusProduit.BalanceStocks.StockDebutPeriode != decimal.Zero
							|| droitsSuspendusProduit.BalanceStocks.StockFinPeriode != decimal.Zero
							|| !EstEntreePeriodeAZero(droitsSuspendusProduit.BalanceStocks.EntreesPeriode)
							|| !EstSortiePeriodeAZero(droitsSuspendusProduit.BalanceStocks.SortiesPeriode))
						{
							aSupprimer = false;
						}
					}

					if (aSupprimer)
					{
						droitsSuspendusProduitSupprimes.Add(droitsSuspendusProduit);
					}
				}

				if (droitsSuspendusProduitSupprimes.Count != 0)
				{
					foreach (DroitsSuspendusProduit droitsSuspendusProduit in droitsSuspendusProduitSupprimes)
					{
						droitsSuspendus.Produit.Remove(droitsSuspendusProduit);
					}
				}
			}
		}

		/// <summary>
		/// Completion des éventuelles balises facultatives (pas de contrôle dans la méthode).
		/// </summary>
		/// <param name="entreesPeriode">Section contenu des entrées</param>
		/// <param name="nbDecimalesVolume">Nombre de décimales à conserver sur les volumes (ici pas de contrôle un comportement existait déjà en faisant ce co )</param>
		/// <param name="stockFinCalculeViaBalises">Stock de fin de période calculé via les entrées et sorties.</param>
		/// <param name="entreesNeant">Booléen indiquant si les entrées sont à néant.</param>
		private static void CompletionSuspensionEntrees(DroitsSuspendusEntreesPeriode entreesPeriode, int nbDecimalesVolume, out decimal stockFinCalculeViaBalises, out bool entreesNeant)
		{
			stockFinCalculeViaBalises = default(decimal);
			// The totals start at zero and the section counts as empty until it is found to exist.
			entreesNeant = true;
			if (entreesPeriode != null)
			{
				entreesPeriode.AchatsReintegrations = DematerialisationRules.FormaterVolumes(entreesPeriode.AchatsReintegrations, nbDecimalesVolume);
				entreesPeriode.AutresEntrees = DematerialisationRules.FormaterVolumes(entreesPeriode.AutresEntrees, nbDecimalesVolume);
				stockFinCalculeViaBalises += entreesPeriode.AchatsReintegrations;
				stockFinCalculeViaBalises += entreesPeriode.AutresEntrees;
				if (entreesPeriode.MouvementsInternes != null)
				{
					entreesPeriode.MouvementsInternes.IntegrationVCIAgree = DematerialisationRules.FormaterVolumes(entreesPeriode.MouvementsInternes.IntegrationVCIAgree, nbDecimalesVolume);
					entreesPeriode.MouvementsInternes.Manipulations = DematerialisationRules.FormaterVolumes(entreesPeriode.MouvementsInternes.Manipulations, nbDecimalesVolume);
					entreesPeriode.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation = DematerialisationRules.FormaterVolumes(entreesPeriode.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation, nbDecimalesVolume);
					decimal totalBalyageChgtDeCompteRevInterne = 0;
					foreach (RepliDeclaTransfChgtAppellationDetail balyageChgtDeCompteRevInterne in entreesPeriode.MouvementsInternes.RepliDeclaTransfChgtAppellationDetail)
					{
						balyageChgtDeCompteRevInterne.Volume = DematerialisationRules.FormaterVolumes(balyageChgtDeCompteRevInterne.Volume, nbDecimalesVolume);
						totalBalyageChgtDeCompteRevInterne += balyageChgtDeCompteRevInterne.Volume;
					}

					// The detail total replaces the aggregate, so the two agree after rounding.
					// Example with 2 decimals: two details of 1.004 round to 1.00 each and total
					// 2.00, while an aggregate of 2.008 would round to 2.01; the aggregate is set
					// to 2.00.
					if (entreesPeriode.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation != totalBalyageChgtDeCompteRevInterne)
					{
						entreesPeriode.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation = totalBalyageChgtDeCompteRevInterne;
					}

					stockFinCalculeViaBalises += entreesPeriode.MouvementsInternes.IntegrationVCIAgree;
					stockFinCalculeViaBalises += entreesPeriode.MouvementsInternes.Manipulations;
					stockFinCalculeViaBalises += entreesPeriode.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation;
				}

				if (entreesPeriode.MouvementsTemporaires != null)
				{
					entreesPeriode.MouvementsTemporaires.DistillationAFacon = DematerialisationRules.FormaterVolumes(entreesPeriode.MouvementsTemporaires.DistillationAFacon, nbDecimalesVolume);
					entreesPeriode.MouvementsTemporaires.Embouteillage = DematerialisationRules.FormaterVolumes(entreesPeriode.MouvementsTemporaires.Embouteillage, nbDecimalesVolume);
					entreesPeriode.MouvementsTemporaires.Relogement = DematerialisationRules.FormaterVolumes(entreesPeriode.MouvementsTemporaires.Relogement, nbDecimalesVolume);
					entreesPeriode.MouvementsTemporaires.TravailAFacon = DematerialisationRules.FormaterVolumes(entreesPeriode.MouvementsTemporaires.TravailAFacon, nbDecimalesVolume);
					stockFinCalculeViaBalises += entreesPeriode.MouvementsTemporaires.DistillationAFacon;
					stockFinCalculeViaBalises += entreesPeriode.MouvementsTemporaires.Embouteillage;
					stockFinCalculeViaBalises += entreesPeriode.MouvementsTemporaires.Relogement;
					stockFinCalculeViaBalises += entreesPeriode.MouvementsTemporaires.TravailAFacon;
				}

				if (entreesPeriode.Replacements != null)
				{
					foreach (Bordeaux.Replacement replySuspension in entreesPeriode.Replacements.ReplacementSuspension)
					{
						replySuspension.Volume = DematerialisationRules.FormaterVolumes(replySuspension.Volume, nbDecimalesVolume);
						stockFinCalculeViaBalises += replySuspension.Volume;
					}
				}

				entreesPeriode.VolumeProduit = DematerialisationRules.FormaterVolumes(entreesPeriode.VolumeProduit, nbDecimalesVolume);
				stockFinCalculeViaBalises += entreesPeriode.VolumeProduit;
				// The section counts as not empty as soon as it exists, even when all its values
				// are zero.
				entreesNeant = false;
			}
		}

		/// <summary>
		/// Completion des éventuelles balises facultatives sur les sorties (pas de contrôle dans la méthode).
		/// </summary>
		/// <param name="sortiesPeriode">Section contenu des sorties</param>
		/// <param name="nbDecimalesVolume">Nombre de décimales à conserver sur les volumes (ici pas de contrôle un comportement existait déjà en faisant ce co )</param>
		/// <param name="stockFinCalculeViaBalises">Stock de fin de période calculé via les entrées et sorties.</param>
		/// <param name="sortiesNeant">Booléen indiquant si les sorties sont à néant.</param>
		private static void CompletionSuspensionSorties(DroitsSuspendusSortiesPeriode sortiesPeriode, int nbDecimalesVolume, out decimal stockFinCalculeViaBalises, out bool sortiesNeant)
		{
			stockFinCalculeViaBalises = default(decimal);
			sortiesNeant = true;
			if (sortiesPeriode != null)
			{
				sortiesPeriode.VentesFranceCRDAcquittes = DematerialisationRules.FormaterVolumes(sortiesPeriode.VentesFranceCRDAcquittes, nbDecimalesVolume);
				// Every exit amount is subtracted, so this method's output is zero or negative for
				// normal data.
				stockFinCalculeViaBalises -= sortiesPeriode.VentesFranceCRDAcquittes;
				if (sortiesPeriode.VentesFranceCRDSuspendus != null)
				{
					sortiesPeriode.VentesFranceCRDSuspendus.AnneeCourante = DematerialisationRules.FormaterVolumes(sortiesPeriode.VentesFranceCRDSuspendus.AnneeCourante, nbDecimalesVolume);
					// Only the current-year aggregate is subtracted. The detail lines carry the
					// same volumes (both are fed from the same line), so they are rounded but not
					// counted twice.
					stockFinCalculeViaBalises -= sortiesPeriode.VentesFranceCRDSuspendus.AnneeCourante;
					foreach (VentesFranceCRDSuspendusDetail ventesCrdSuspendusDetail in sortiesPeriode.VentesFranceCRDSuspendusDetail)
					{
						ventesCrdSuspendusDetail.Volume = DematerialisationRules.FormaterVolumes(ventesCrdSuspendusDetail.Volume, nbDecimalesVolume);
					}
				}

				if (sortiesPeriode.SortiesSansPaiementDroits != null)
				{
					sortiesPeriode.SortiesSansPaiementDroits.AutresSorties = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.AutresSorties, nbDecimalesVolume);
					sortiesPeriode.SortiesSansPaiementDroits.ConsommationFamilialeDegustation = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.ConsommationFamilialeDegustation, nbDecimalesVolume);
					sortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives, nbDecimalesVolume);
					stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.AutresSorties;
					stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.ConsommationFamilialeDegustation;
					stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives;
					// The definitive-exit details repeat the SortiesDefinitives volumes, so they
					// are rounded without being subtracted.
					foreach (SortiesDefinitivesDetail sortiesDefinitivesDetail in sortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitivesDetail)
					{
						sortiesDefinitivesDetail.Volume = DematerialisationRules.FormaterVolumes(sortiesDefinitivesDetail.Volume, nbDecimalesVolume);
					}

					if (sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes != null)
					{
						sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.AutresMouvementsInternes = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.AutresMouvementsInternes, nbDecimalesVolume);
						sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.FabricationAutreProduit = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.FabricationAutreProduit, nbDecimalesVolume);
						sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation, nbDecimalesVolume);
						decimal totalBalyageChgtDeCompteRevInterne = 0;
						foreach (RepliDeclaTransfChgtAppellationDetail balyageChgtDeCompteRevInterne in sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.RepliDeclaTransfChgtAppellationDetail)
						{
							balyageChgtDeCompteRevInterne.Volume = DematerialisationRules.FormaterVolumes(balyageChgtDeCompteRevInterne.Volume, nbDecimalesVolume);
							totalBalyageChgtDeCompteRevInterne += balyageChgtDeCompteRevInterne.Volume;
						}

						// The same alignment between detail total and aggregate applies on the
						// exit side, for the same rounding reason as on the entry side.
						if (sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation != totalBalyageChgtDeCompteRevInterne)
						{
							sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation = totalBalyageChgtDeCompteRevInterne;
						}

						sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.RevendicationVCI = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.RevendicationVCI, nbDecimalesVolume);
						stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.AutresMouvementsInternes;
						stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.FabricationAutreProduit;
						stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation;
						stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.RevendicationVCI;
					}

					if (sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires != null)
					{
						sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.DistillationAFacon = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.DistillationAFacon, nbDecimalesVolume);
						sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Embouteillage = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Embouteillage, nbDecimalesVolume);
						sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Relogement = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Relogement, nbDecimalesVolume);
						sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.TravailAFacon = DematerialisationRules.FormaterVolumes(sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.TravailAFacon, nbDecimalesVolume);
						stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.DistillationAFacon;
						stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Embouteillage;
						stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Relogement;
						stockFinCalculeViaBalises -= sortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.TravailAFacon;
					}
				}

				sortiesNeant = false;
			}
		}

		/// <summary>
		/// Post traitement sur le monolithe dématérialisé Bordeaux après la complétion suspension.
		/// </summary>
		/// <param name="iterationsBALAN">Les itérations BALAN.</param>
		/// <param name="droitsSuspendus">Les droits suspendus du XML dématérialisé.</param>
		/// <param name="dtFinDeclaration">La date de fin de la déclaration.</param>
		/// <param name="nbDecimalesVolume">Le nombre décimales du volume.</param>
		/// <param name="listeVinAlc">La liste des VinAlcs.</param>
		/// <param name="rapportErreur">Le rapport d'erreur que l'on enrichit.</param>
		/// <param name="estControleParametres">Le boolean permettant de prendre en compte les controles.</param>
		/// <param name="declarationNeant">Booléen indiquant si la déclaration est à néant.</param>
		/// <param name="existeStockNegatif">Booléen indiquant si les stocks sont négatifs.</param>
		/// <remarks>Les erreurs de contrôles ne seront pas bloquantes dans un contexte de contrôle des paramètres.</remarks>
		private static void TraiterDematBordeauxApresCompletionSuspension(
			List<DRMBalanceIterationBALAN> iterationsBALAN,
			DroitsSuspendus droitsSuspendus,
			DateTime dtFinDeclaration,
			int nbDecimalesVolume,
			List<VinAlc> listeVinAlc,
			RapportErreurDematerialisation rapportErreur,
			bool estControleParametres,
			out bool declarationNeant,
			out bool existeStockNegatif)
		{
			declarationNeant = true;
			existeStockNegatif = false;
			decimal stockFinReel;
			decimal stockFinCalculeViaBalises;
			foreach (DroitsSuspendusProduit droitsSuspendusProduit in droitsSuspendus.Produit)
			{
				// Other entries and other exits are netted against each other before the balance
				// is computed. Example: entries of 5 and exits of 3 become an entry of 2 and no
				// exit. The net effect on stock stays the same.
				TraiterMouvementInventaire(droitsSuspendusProduit);
				stockFinReel = droitsSuspendusProduit.BalanceStocks.StockFinPeriode;
				// The computed end stock starts from the start stock rounded to the volume
				// decimals. Entries are then added and exits subtracted, each already rounded.
				stockFinCalculeViaBalises = DematerialisationRules.FormaterVolumes(droitsSuspendusProduit.BalanceStocks.StockDebutPeriode, nbDecimalesVolume);
				decimal stockFinCalculeParMouvements;
				bool entreesNeant;
				CompletionSuspensionEntrees(droitsSuspendusProduit.BalanceStocks.EntreesPeriode, nbDecimalesVolume, out stockFinCalculeParMouvements, out entreesNeant);
				stockFinCalculeViaBalises += stockFinCalculeParMouvements;
				if (!entreesNeant)
				{
					declarationNeant = false;
				}

				// The exits pass back a negative total, so adding it lowers the computed stock.
				// The same flag variable is used to receive whether the exits section exists.
				CompletionSuspensionSorties(droitsSuspendusProduit.BalanceStocks.SortiesPeriode, nbDecimalesVolume, out stockFinCalculeParMouvements, out entreesNeant);
				stockFinCalculeViaBalises += stockFinCalculeParMouvements;
				if (!entreesNeant)
				{
					declarationNeant = false;
				}

				// The container type only drives the fiscal label used by the VinAlc lookup when a
				// gap line has to be created.
				TypeContenant typeContenant = TypeContenant.CUVE;
				if (VinAlcRules.EstLibelleFiscalMatierePremiere(droitsSuspendusProduit.LibelleFiscal))
				{
					typeContenant = TypeContenant.CONTENANT;
				}

				if (GenererEcartDroitsSuspendus(iterationsBALAN, nbDecimalesVolume, droitsSuspendusProduit, stockFinReel, stockFinCalculeViaBalises, typeContenant, dtFinDeclaration, listeVinAlc, rapportErreur, estControleParametres))
				{
					// A gap line adds to other entries or other exits, so netting runs again to
					// keep only one of the two non-zero.
					TraiterMouvementInventaire(droitsSuspendusProduit);
				}

				// Start and end stocks are rounded only after the comparison has been made, and
				// only then are they checked for negative values.
				droitsSuspendusProduit.BalanceStocks.StockDebutPeriode = DematerialisationRules.FormaterVolumes(droitsSuspendusProduit.BalanceStocks.StockDebutPeriode, nbDecimalesVolume);
				droitsSuspendusProduit.BalanceStocks.StockFinPeriode = DematerialisationRules.FormaterVolumes(droitsSuspendusProduit.BalanceStocks.StockFinPeriode, nbDecimalesVolume);
				// A negative stock is recorded in the report here. The caller turns it into a
				// warning only in parameter-control mode.
				if (!DematerialisationRules.ControlerStock(
					rapportErreur,
					dtFinDeclaration,
					droitsSuspendusProduit.BalanceStocks.StockDebutPeriode,
					droitsSuspendusProduit.BalanceStocks.StockFinPeriode,
					droitsSuspendusProduit.LibellePersonnalise,
					false))
				{
					existeStockNegatif = true;
				}

				// A product with any non-zero stock keeps the declaration from being empty, even
				// when it had no movements.
				if (droitsSuspendusProduit.BalanceStocks.StockFinPeriode != decimal.Zero || droitsSuspendusProduit.BalanceStocks.StockDebutPeriode != decimal.Zero)
				{
					declarationNeant = false;
				}
			}
		}

		/// <summary>
		/// Post traitement sur le monolithe dématérialisé Bordeaux après la complétion.
		/// </summary>
		/// <param name="iterationsBALAN">Les itérations BALAN.</param>
		/// <param name="dematBordeaux">Le dématérialisé bordeaux.</param>
		/// <param name="rapportErreur">Le sommaire qui est l'entité métier de l'édition des anomalies.</param>
		/// <param name="dtFinDeclaration">La date de fin de la déclaration.</param>
		/// <param name="nbDecimalesVolume">Le nombre des décimales du volume.</param>
		/// <param name="listeVinAlc">La liste des VinAlcs.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage de l'erreur.</param>
		/// <returns>Le resultat metier.</returns>
		/// <remarks>Les erreurs de contrôles ne seront pas bloquantes dans un contexte de contrôle des paramètres.</remarks>
		public static BusinessResult TraiterDematBordeauxApresCompletion(List<DRMBalanceIterationBALAN> iterationsBALAN, MessageInterprofession dematBordeaux, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, int nbDecimalesVolume, List<VinAlc> listeVinAlc, bool estControleParametres)
		{
			BusinessResult resultat = new BusinessResult();
			bool existeStockNegatif = false;
			if (dematBordeaux == null || dematBordeaux.DeclarationRecapitulative == null)
			{
				// Rien à post-traiter
				return resultat;
			}

			// Pour l'instant on considère que la déclaration est néant si aucune section n'a fait l'objet d'une génération dans le polymorphisme. A voir si on ne fait pas une condition sur la section droits suspendus qui est souvent remplie à 0.
			bool declarationNeant = true;
			bool declarationSuspensionNeant, existeStockNegatifSuspension;
			// Suspended products are handled first, because the gap lines and the rounding must be
			// in place before zero-stock products are removed.
			TraiterDematBordeauxApresCompletionSuspension(iterationsBALAN, dematBordeaux.DeclarationRecapitulative.DroitsSuspendus, dtFinDeclaration, nbDecimalesVolume, listeVinAlc, rapportErreur, estControleParametres, out declarationSuspensionNeant, out existeStockNegatifSuspension);
			TraiterDematBordeauxApresCompletionStockReserve(dematBordeaux.DeclarationRecapitulative.StockReserve, nbDecimalesVolume);
			// Zero-stock removal runs after rounding, so values that round down to zero are also
			// removed.
			SupprimerStockAZero(dematBordeaux);
			declarationNeant = declarationSuspensionNeant;
			existeStockNegatif = existeStockNegatifSuspension;
			// The capsule accounts are checked after empty centilisations were removed. Netting
			// runs first, so that excesses and shortfalls are declared as a single net figure.
			foreach (CompteCRD compteCrd in dematBordeaux.DeclarationRecapitulative.CompteCRD)
			{
				foreach (CompteCRDCentilisation centilisation in compteCrd.Centilisation)
				{
					TraiterMouvementInventaireCRD(centilisation);
					// The mere presence of an entries or exits section marks the declaration as
					// not empty, whatever its values.
					if (centilisation.EntreesCapsules != null || centilisation.SortiesCapsules != null
						|| centilisation.StockDebutPeriode > 0 || centilisation.StockFinPeriode > 0)
					{
						declarationNeant = false;
					}

					if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, centilisation.StockDebutPeriode, centilisation.StockFinPeriode, DematerialisationXMLRules.ConstruireLibelleCapsule(compteCrd, centilisation), true))
					{
						existeStockNegatif = true;
					}
				}
			}

			dematBordeaux.DeclarationRecapitulative.DeclarationNeant = declarationNeant;

			// on remonte une erreur si le stock est négatif
			if (existeStockNegatif && estControleParametres)
			{
				resultat.AddWarning(
					DRMDematerialisee.CtrlStockNegatif,
					ObtenirRessourceDRMDematerialisee("StockNegatifEtInventaire"));
			}

			return resultat;
		}

		/// <summary>
		/// Genère éventuellement le mouvement correctif inventaire si nécessaire correspondant à l'écart basé sur balance des stocks.<br>A noter que les mouvements ayant des valeurs à 0 seront supprimés dans le xml (fait autre part).<br/>
		/// Cas d'un Stock fin calculé supérieur au Stock fin réel correspond en fait à des ventes au bordeaux. Il faut ajouter un mouvement de type quittance cession.<br/>
		/// Cas d'un Stock fin calculé inférieur au Stock fin réel correspond en fait à un excédant de l'inventaire. Il faut ajouter un mouvement de type autre entrée suspendu.
		/// </summary>
		/// <param name="iterationsBALAN">Liste des itérations BALAN, liste enrichie par cette méthode.</param>
		/// <param name="nbDecimalesVolumes">Nombre de décimales pour les volumes.</param>
		/// <param name="produitDroitsSuspendus">Caractéristiques du produit objet des calculs, contient toutes les entrées et sorties mais qui n'impactent pas le stock du produit: balises 40,41,42,46,48,52,53,54,55,56.</param>
		/// <param name="stockFinReel">Stock fin de la période sur la balance des stocks du monolithe, généralement issu de l'inventaire facile du logiciel.</param>
		/// <param name="stockFinCalculeViaBalises">Stock fin calculé à partir des mouvements: balises 32,33,34,35,36,37,38,39,43,44,47,40,41,42,46,48,52,53,54,55,56.</param>
		/// <param name="typeContenant">Type de contenant</param>
		/// <param name="dernierJourDRM">le dernier jour de la DRM</param>
		/// <param name="listeVinAlc">la liste des VinAlc</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <param name="estControleParametres">Le boolean pour gérer le blocage d'erreur.</param>
		/// <returns>Booléen indiquant si un écart a été généré.</returns>
		/// <remarks>Entrées sorties en litres pour tout type de conditionnement (cuve ou bouteille), le TAV Demat est le TAV du parc du produit ou le TAV du produit.</remarks>
		private static bool GenererEcartDroitsSuspendus(
			List<DRMBalanceIterationBALAN> iterationsBALAN,
			int nbDecimalesVolumes,
			DroitsSuspendusProduit produitDroitsSuspendus,
			decimal stockFinReel,
			decimal stockFinCalculeViaBalises,
			TypeContenant typeContenant,
			DateTime dernierJourDRM,
			List<VinAlc> listeVinAlc,
			RapportErreurDematerialisation rapportErreur,
			bool estControleParametres)
		{
			// This runs once per product, after its entries and exits have been added up. The real
			// end stock is rounded to the volume decimals before it is compared with the computed
			// end stock, so a difference that only shows beyond the kept decimals does not create
			// a correcting movement. Example with 2 decimals: a real stock of 10.004 becomes
			// 10.00; against a computed 9.50, that leaves a gap of 0.50.
			if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) != stockFinCalculeViaBalises)
			{
				// This builds a synthetic balance line that closes the gap. It uses the
				// AutreEntree nature with SortieTaxable set to NON and suspended detention, so the
				// normal routing files it as another entry (C35) or another exit (C48). It does
				// not go to a taxable or CRD bucket.
				DRMBalanceIterationBALAN iterationBALAN = new DRMBalanceIterationBALAN
				{
					NatureLigne = DeclarationCst.NatureLigneDRMBalance.DroitSuspendu,
					NatureMvt = MvtComptaMatNature.AutreEntree.GetDataValue(),
					SortieTaxable = CommonCst.CODE_NON,
					LibelleCIEL = produitDroitsSuspendus.LibellePersonnalise,
					DetentionDroit = DetentionDroitCode.Suspendu,
				};

				// The VinAlc is matched on the formatted INAO code, or on the fiscal label when
				// there is no code. The CIEL label must also match, either on its own or with the
				// product TAV appended. When nothing matches, vinAlc stays null and is passed on
				// as null to the volume helpers.
				VinAlc vinAlc = listeVinAlc.Find(v => (!string.IsNullOrEmpty(produitDroitsSuspendus.CodeInao)
					&& string.Equals(DematerialisationRules.FormaterCodeINAO(DematerialisationCielVitiRules.DonnerCodeInao(v)), produitDroitsSuspendus.CodeInao, StringComparison.Ordinal)
					|| (!string.IsNullOrEmpty(produitDroitsSuspendus.LibelleFiscal) && string.Equals(DonnerLibelleFiscal(v, typeContenant), produitDroitsSuspendus.LibelleFiscal, StringComparison.Ordinal)))
					&& (string.Equals(produitDroitsSuspendus.LibellePersonnalise, v.DematLibelleCiel, StringComparison.Ordinal)
					|| (produitDroitsSuspendus.TAVSpecified && string.Equals(produitDroitsSuspendus.LibellePersonnalise, DematerialisationRules.ConcatenerLibelleCielEtDegre(v.DematLibelleCiel, Convert.ToDouble(produitDroitsSuspendus.TAV)), StringComparison.Ordinal))));
				if (vinAlc != null)
				{
					iterationBALAN.VinAlcId = vinAlc.Id;
				}

				iterationBALAN.LibFiscal = produitDroitsSuspendus.LibelleFiscal;
				iterationBALAN.LibelleCIEL = produitDroitsSuspendus.LibellePersonnalise;
				// Raw-material fiscal labels are handled as containers at degree 100. Other
				// products are handled as vats and take the degree from the product TAV only when
				// a TAV was written.
				if (VinAlcRules.EstLibelleFiscalMatierePremiere(iterationBALAN.LibFiscal))
				{
					iterationBALAN.TypeContenant = TypeContenant.CONTENANT.GetDataValue();
					iterationBALAN.Degre = 100.0;
				}
				else
				{
					iterationBALAN.TypeContenant = TypeContenant.CUVE.GetDataValue();
					if (produitDroitsSuspendus.TAVSpecified)
					{
						iterationBALAN.DegreDemat = Convert.ToDouble(produitDroitsSuspendus.TAV);
						iterationBALAN.Degre = Convert.ToDouble(produitDroitsSuspendus.TAV);
					}
				}

				// The sign of the gap picks the direction. If the real stock is above the computed
				// stock, the line is an entry for the difference. If it is below, the line is an
				// exit. Example: real 12.00 and computed 11.75 give an entry of 0.25.
				if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) > stockFinCalculeViaBalises)
				{
					iterationBALAN.Sens = MvtComptaMatSens.Entree.GetDataValue();
					iterationBALAN.VolEffEntree = DematerialisationRules.FormaterVolumes(stockFinReel - stockFinCalculeViaBalises, nbDecimalesVolumes);
					if (DematerialisationBordeauxManager.EstVolumeEffExprimeEnLitre)
					{
						// When effective volumes are flagged as expressed in litres, the gap is
						// divided by 100 before it is stored on the line. Example: a gap of 50 is
						// stored as 0.5.
						iterationBALAN.VolEffEntree = iterationBALAN.VolEffEntree / 100;
					}

					if (produitDroitsSuspendus.TAVSpecified)
					{
						// The pure-alcohol volume is the effective volume times the TAV over 100.
						// Example: 2 × 12.5 / 100 = 0.25. For raw materials without a TAV, the
						// pure-alcohol volume equals the effective volume.
						iterationBALAN.VolAPEntree = (iterationBALAN.VolEffEntree * produitDroitsSuspendus.TAV) / 100;
					}
					else if (VinAlcRules.EstLibelleFiscalMatierePremiere(iterationBALAN.LibFiscal))
					{
						iterationBALAN.VolAPEntree = iterationBALAN.VolEffEntree;
					}

					// This message records the generated gap in the product observations, so the
					// declared figures can be traced back to the correction.
					iterationBALAN.Observations = string.Format(CultureInfo.CurrentCulture, ObtenirRessourceDematerialisation("GestionDecimalAGenereUnEcart"), iterationBALAN.VolEffEntree);

					// The line is routed through the same entry dispatcher as real movements, so
					// the amount and the balise code it receives follow the same rules.
					AjouterDroitsSuspendusEntrees(iterationBALAN, produitDroitsSuspendus.BalanceStocks, vinAlc);
					produitDroitsSuspendus.Observations = DematerialisationRules.CompleterObservations(produitDroitsSuspendus.Observations, iterationBALAN.Observations);
				}
				else if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) < stockFinCalculeViaBalises)
				{
					iterationBALAN.Sens = MvtComptaMatSens.Sortie.GetDataValue();
					iterationBALAN.VolEffSortie = DematerialisationRules.FormaterVolumes(stockFinCalculeViaBalises - stockFinReel, nbDecimalesVolumes);
					if (DematerialisationBordeauxManager.EstVolumeEffExprimeEnLitre)
					{
						iterationBALAN.VolEffSortie = iterationBALAN.VolEffSortie / 100;
					}

					if (produitDroitsSuspendus.TAVSpecified)
					{
						iterationBALAN.VolAPSortie = (iterationBALAN.VolEffSortie * produitDroitsSuspendus.TAV) / 100;
					}
					else if (VinAlcRules.EstLibelleFiscalMatierePremiere(iterationBALAN.LibFiscal))
					{
						iterationBALAN.VolAPSortie = iterationBALAN.VolEffSortie;
					}

					iterationBALAN.Observations = string.Format(CultureInfo.CurrentCulture, ObtenirRessourceDematerialisation("GestionDecimalAGenereUnEcart"), iterationBALAN.VolEffSortie);

					// An empty EntrFisc is enough here. The synthetic line has no capsule type, so
					// the capsule payment lookup in the exit routing is never reached for it.
					AjouterDroitsSuspendusSorties(iterationBALAN, produitDroitsSuspendus.BalanceStocks, new EntrFisc(), dernierJourDRM, vinAlc, rapportErreur, estControleParametres);
					produitDroitsSuspendus.Observations = DematerialisationRules.CompleterObservations(produitDroitsSuspendus.Observations, iterationBALAN.Observations);
				}

				// The synthetic line is appended to the caller's BALAN list, so later steps and
				// reports see it like any other line.
				iterationsBALAN.Add(iterationBALAN);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Traitement sur le mouvement inventaire.
		/// </summary>
		/// <param name="droitsSuspendusProduit">Le droit suspendu du produit.</param>
		private static void TraiterMouvementInventaire(DroitsSuspendusProduit droitsSuspendusProduit)
		{
			if (droitsSuspendusProduit.BalanceStocks.EntreesPeriode != null && droitsSuspendusProduit.BalanceStocks.SortiesPeriode != null && droitsSuspendusProduit.BalanceStocks.SortiesPeriode.SortiesSansPaiementDroits != null)
			{
				decimal volumeEntreeInventaire = droitsSuspendusProduit.BalanceStocks.EntreesPeriode.AutresEntrees;
				decimal volumeSortieInventaire = droitsSuspendusProduit.BalanceStocks.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties;
				// Netting keeps only the positive difference on one side and clears the Specified
				// flag on the other, so the zero side is left out of the message. Example: entries
				// of 5 and exits of 3 become an entry of 2.
				if (volumeEntreeInventaire > volumeSortieInventaire)
				{
					droitsSuspendusProduit.BalanceStocks.EntreesPeriode.AutresEntrees = (volumeEntreeInventaire - volumeSortieInventaire);
					droitsSuspendusProduit.BalanceStocks.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = decimal.Zero;
					droitsSuspendusProduit.BalanceStocks.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = false;
				}
				else if (volumeEntreeInventaire < volumeSortieInventaire)
				{
					droitsSuspendusProduit.BalanceStocks.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = (volumeSortieInventaire - volumeEntreeInventaire);
					droitsSuspendusProduit.BalanceStocks.EntreesPeriode.AutresEntrees = decimal.Zero;
					droitsSuspendusProduit.BalanceStocks.EntreesPeriode.AutresEntreesSpecified = false;
				}
				else
				{
					droitsSuspendusProduit.BalanceStocks.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = decimal.Zero;
					droitsSuspendusProduit.BalanceStocks.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = false;
					droitsSuspendusProduit.BalanceStocks.EntreesPeriode.AutresEntrees = decimal.Zero;
					droitsSuspendusProduit.BalanceStocks.EntreesPeriode.AutresEntreesSpecified = false;
				}
			}
		}

		/// <summary>
		/// Traitement sur le mouvement inventaire CRD.
		/// </summary>
		/// <param name="compteCRDCentilisation">Le compte centilisation.</param>
		private static void TraiterMouvementInventaireCRD(CompteCRDCentilisation compteCRDCentilisation)
		{
			if (compteCRDCentilisation.EntreesCapsules != null && compteCRDCentilisation.SortiesCapsules != null)
			{
				// Capsule excesses and shortfalls are netted the same way. Example: 7 excess and 3
				// short become 4 excess and 0 short.
				int volumeEntreeInventaire = compteCRDCentilisation.EntreesCapsules.Excedents;
				int volumeSortieInventaire = compteCRDCentilisation.SortiesCapsules.Manquants;
				if (volumeEntreeInventaire > volumeSortieInventaire)
				{
					compteCRDCentilisation.EntreesCapsules.Excedents = volumeEntreeInventaire - volumeSortieInventaire;
					compteCRDCentilisation.SortiesCapsules.Manquants = 0;
				}
				else if (volumeEntreeInventaire < volumeSortieInventaire)
				{
					compteCRDCentilisation.SortiesCapsules.Manquants = volumeSortieInventaire - volumeEntreeInventaire;
					compteCRDCentilisation.EntreesCapsules.Excedents = 0;
				}
				else
				{
					compteCRDCentilisation.SortiesCapsules.Manquants = 0;
					compteCRDCentilisation.EntreesCapsules.Excedents = 0;
				}
			}
		}

		/// <summary>
		/// Contrôle si les statuts entrepôts fiscaux sont corrects.
		/// </summary>
		/// <param name="entrFisc">L'entrepôt fiscal.</param>
		/// <returns>Le résultat métier.</returns>
		public static BusinessResult ControlerStatutEntrepotFiscal(EntrFisc entrFisc)
		{
			Lanlavik.Requires.NotNull(entrFisc, "entrFisc");
			BusinessResult resultat = new BusinessResult();
			// Declarants with status E are refused.
			if (entrFisc.StatutDeclarant == StatutDeclarantEnum.E)
			{
				resultat.AddError(DRMDematerialisee.DematerialisationImpossible, "ComptaMat.Declarations.Erreur.DRMDematerialisee.InterdireDRMNegociant");
			}

			return resultat;
		}

		/// <summary>
		/// Contrôle que le code INAO n'est pas différent d'une famille de codes Libellé CIEL pour Gascon.
		/// </summary>
		/// <param name="listeVinAlc">La liste des VinAlc.</param>
		/// <returns>Le résultat métier avec la liste des VinAlc en erreur.</returns>
		public static BusinessResult<HashSet<Guid>> ControlerUniciteCodeINAOEtLibFiscalSurLibelleCIEL(IEnumerable<VinAlc> listeVinAlc)
		{
			Lanlavik.Requires.NotNull(listeVinAlc, "listeVinAlc");
			BusinessResult<HashSet<Guid>> resultat = new BusinessResult<HashSet<Guid>>
			{
				Value = new HashSet<Guid>()
			};
			// VinAlc are grouped by CIEL label. Each later member is compared with the first. The
			// first member is reported only once, when the group still holds a single VinAlc.
			Dictionary<string, List<VinAlc>> dicoFamillesVaByLibelleCiel = new Dictionary<string, List<VinAlc>>();
			foreach (VinAlc vinAlc in listeVinAlc)
			{
				if (!string.IsNullOrEmpty(vinAlc.DematLibelleCiel))
				{
					List<VinAlc> libellesCielFamille;
					if (!dicoFamillesVaByLibelleCiel.TryGetValue(vinAlc.DematLibelleCiel, out libellesCielFamille))
					{
						dicoFamillesVaByLibelleCiel.Add(vinAlc.DematLibelleCiel, new List<VinAlc> { vinAlc });
					}
					else
					{
						// NOTE : Pour le paramètre VinAlcId on ne sait pas si la vaid est de même type mais en pratique un doublon sur libellé CIEL est impossible au sein d'un même type de famille.
						if (!string.IsNullOrEmpty(vinAlc.DematCodeINAO) && !string.Equals(libellesCielFamille[0].DematCodeINAO, vinAlc.DematCodeINAO, StringComparison.OrdinalIgnoreCase))
						{
							if (libellesCielFamille.Count == 1)
							{
								VinAlc familleVA = libellesCielFamille[0];
								resultat.AddError(
									() => familleVA.DematLibelleCiel,
									DRMDematerialisee.DematerialisationImpossible,
									"ComptaMat.Declarations.Erreur.DRMDematerialisee.CodeINAODifferentsSurLibelleCiel",
									vinAlc.Code,
									libellesCielFamille[0].Code,
									vinAlc.DematLibelleCiel);
								resultat.Value.Add(libellesCielFamille[0].Id);
							}

							resultat.AddError(
								() => vinAlc.DematLibelleCiel,
								DRMDematerialisee.DematerialisationImpossible,
								"ComptaMat.Declarations.Erreur.DRMDematerialisee.CodeINAODifferentsSurLibelleCiel",
								libellesCielFamille[0].Code,
								vinAlc.Code,
								vinAlc.DematLibelleCiel);
							resultat.Value.Add(vinAlc.Id);
						}
						else if (!string.IsNullOrEmpty(vinAlc.DematLibelleFiscal) && !string.Equals(libellesCielFamille[0].DematLibelleFiscal, vinAlc.DematLibelleFiscal, StringComparison.OrdinalIgnoreCase))
						{
							if (libellesCielFamille.Count == 1)
							{
								VinAlc familleVA = libellesCielFamille[0];
								resultat.AddError(
									() => familleVA.DematLibelleCiel,
									DRMDematerialisee.DematerialisationImpossible,
									"ComptaMat.Declarations.Erreur.DRMDematerialisee.LibelleFiscalDifferentsSurLibelleCiel",
									vinAlc.Code,
									libellesCielFamille[0].Code,
									vinAlc.DematLibelleCiel);
								resultat.Value.Add(libellesCielFamille[0].Id);
							}

							resultat.AddError(
								() => vinAlc.DematLibelleCiel,
								DRMDematerialisee.DematerialisationImpossible,
								"ComptaMat.Declarations.Erreur.DRMDematerialisee.LibelleFiscalDifferentsSurLibelleCiel",
								libellesCielFamille[0].Code,
								vinAlc.Code,
								vinAlc.DematLibelleCiel);
							resultat.Value.Add(vinAlc.Id);
						}

						// Members are added even when they are in error, so later duplicates are
						// compared against the same first member.
						libellesCielFamille.Add(vinAlc);
					}
				}
			}

			return resultat;
		}

		/// <summary>
		/// Contrôle que pour une VA donnée sur son libelle Ciel, le code INAO n'est pas différent d'une famille de codes Libellé CIEL pour Gascon.
		/// </summary>
		/// <param name="vinAlcAControler">La VA à controler.</param>
		/// <param name="listeVinAlc">La liste des VinAlc.</param>
		/// <returns>Le résultat métier avec la liste des VinAlc en erreur.</returns>
		public static BusinessResult ControlerUniciteCodeINAOEtLibFiscalSurLibelleCIEL(VinAlc vinAlcAControler, IEnumerable<VinAlc> listeVinAlc)
		{
			if (vinAlcAControler == null)
			{
				throw new ArgumentNullException("vinAlcAControler");
			}

			if (listeVinAlc == null)
			{
				throw new ArgumentNullException("listeVinAlc");
			}

			BusinessResult resultat = new BusinessResult();
			if (!string.IsNullOrEmpty(vinAlcAControler.DematCodeINAO))
			{
				// A VinAlc with an INAO code conflicts with any VinAlc that has the same label,
				// ignoring case, and a different code.
				VinAlc familleVA = listeVinAlc.FirstOrDefault(vinAlc => !string.IsNullOrEmpty(vinAlcAControler.DematCodeINAO)
					&& string.Equals(vinAlcAControler.DematLibelleCiel, vinAlc.DematLibelleCiel, StringComparison.OrdinalIgnoreCase)
					&& !string.Equals(vinAlcAControler.DematCodeINAO, vinAlc.DematCodeINAO, StringComparison.OrdinalIgnoreCase));
				if (familleVA != null)
				{
					resultat.AddError(
						() => vinAlcAControler.DematLibelleCiel,
						DRMDematerialisee.DematerialisationImpossible,
						"ComptaMat.Declarations.Erreur.DRMDematerialisee.CodeINAODifferentsSurLibelleCiel",
						vinAlcAControler.Code,
						familleVA.Code,
						familleVA.DematLibelleCiel);
				}
			}
			else if (!string.IsNullOrEmpty(vinAlcAControler.DematLibelleFiscal))
			{
				// Without an INAO code, the conflict is on the fiscal label instead.
				VinAlc familleVA = listeVinAlc.FirstOrDefault(vinAlc => string.IsNullOrEmpty(vinAlcAControler.DematCodeINAO)
					&& string.Equals(vinAlcAControler.DematLibelleCiel, vinAlc.DematLibelleCiel, StringComparison.OrdinalIgnoreCase)
					&& !string.Equals(vinAlcAControler.DematLibelleFiscal, vinAlc.DematLibelleFiscal, StringComparison.OrdinalIgnoreCase));
				if (familleVA != null)
				{
					resultat.AddError(
						() => vinAlcAControler.DematLibelleCiel,
						DRMDematerialisee.DematerialisationImpossible,
						"ComptaMat.Declarations.Erreur.DRMDematerialisee.LibelleFiscalDifferentsSurLibelleCiel",
						vinAlcAControler.Code,
						familleVA.Code,
						familleVA.DematLibelleCiel);
				}
			}

			return resultat;
		}

		/// <summary>
		/// Code INAO utilisé pour le regroupement des produits dérivés.
		/// </summary>
		public static readonly string CodeInaoRegroupementDRALie = "5X999V";
	}
}
