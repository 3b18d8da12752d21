namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Text;
	using GC.Common;
	using GC.ComptaMat.Declarations.Dematerialisation;
	using GC.ComptaMat.Parametre;
	using Lanlavik.Data;

	/// <summary>
	/// Règles métiers de la DRM qui peuvent être utilisées par les différents services des applications  
	/// </summary>
	public static class DRMRules
	{
		#region Controles métiers

		/// <Summary>
		/// Efectue les controles métiers sur une DRM
		/// </Summary>
		/// <param name="drm">DRM à contrôler</param>
		/// <param name="businessResult">Objet contenant les valeurs de retour (erreurs métiers)</param>
		public static void ControlerDRM(DRM drm, BusinessResult businessResult)
		{
			Requires.NotNull(drm, "drm");
			Requires.NotNull(businessResult, "businessResult");

			// A declaration month is stored as the first day of the month; any other day is
			// reported as a business error rather than thrown.
			if (drm.MoisDeclaration.Day != 1)
			{
				businessResult.Violations.Add(BusinessErrorKindsComptaMat.DRM.JourIncorrect, BusinessViolationLevel.Error, BusinessErrorResComptaMat.DRM.JourIncorrect);
			}
		}

		///<Summary>
		/// Effectue les controles métiers sur l'impression de la DRM 
		/// </Summary>
		public static BusinessResult ControlerImpressionDRM(ImpressionDRMUI impressionDRMUI)
		{
			BusinessResult businessResult = new BusinessResult();

			// The export directory is checked only when the dematerialised balance was sent;
			// otherwise an empty or missing path is accepted.
			if (impressionDRMUI.DRMEdite.BalanceDematEnvoye)
			{
				if (string.IsNullOrWhiteSpace(impressionDRMUI.RepertoireFichierDematDRM))
				{
					businessResult.AddError(() => impressionDRMUI.RepertoireFichierDematDRM, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, "ComptaMat.Declarations.Erreur.DRM.CheminExportDRMDematObligatoire");
				}
				else if (!System.IO.Directory.Exists(impressionDRMUI.RepertoireFichierDematDRM))
				{
					businessResult.AddError(() => impressionDRMUI.RepertoireFichierDematDRM, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, "ComptaMat.Declarations.Erreur.DRM.CheminExportDRMDematInexistant");
				}
			}

			return businessResult;
		}
		#endregion

		#region Annualisation vins

		/// <summary>
		/// Calcul du premier mois pour lequel le droit de consommation est annualisable pour les vins
		/// </summary>
		public static DateTime PremierMoisTaxeAnnualiseVin(ParametreCst.PeriodicitePaieTaxeEnum periodicitePaieTaxe, DateTime moisDeclaration)
		{
			if (AnnualisationVin(periodicitePaieTaxe))
			{
				if (periodicitePaieTaxe == ParametreCst.PeriodicitePaieTaxeEnum.ACIVI)
				{
					return new DateTime(moisDeclaration.Year, 01, 1);
				}
				else if (periodicitePaieTaxe == ParametreCst.PeriodicitePaieTaxeEnum.ACMPG)
				{
					// Campaign year runs August to July: a declaration from August onward belongs
					// to the campaign starting that August, earlier months to the one started the
					// previous August.
					if (moisDeclaration.Month >= 08)
					{
						return new DateTime(moisDeclaration.Year, 08, 1);
					}
					return new DateTime(moisDeclaration.Year - 1, 08, 1);
				}
			}

			// Returned when the periodicity is not annualised; callers must treat this sentinel as
			// "no first month".
			return DateHelper.SqlMinValue;
		}

		/// <summary>
		/// Indique si la périodicité de paiement de la taxe vin est annualisée
		/// </summary>
		public static bool AnnualisationVin(ParametreCst.PeriodicitePaieTaxeEnum periodicitePaieTaxe)
		{
			return periodicitePaieTaxe == ParametreCst.PeriodicitePaieTaxeEnum.ACIVI || periodicitePaieTaxe == ParametreCst.PeriodicitePaieTaxeEnum.ACMPG;
		}

		/// <summary>
		/// Indique si pour un mois de déclaration , le paiement est annualisé
		/// </summary>
		public static bool MoisPaiementTaxeAnnualiseVin(ParametreCst.PeriodicitePaieTaxeEnum periodicitePaieTaxe, DateTime moisDeclaration)
		{
			if (AnnualisationVin(periodicitePaieTaxe))
			{
				if (periodicitePaieTaxe == ParametreCst.PeriodicitePaieTaxeEnum.ACIVI)
				{
					// The annualised wine duty is paid only on the last month of its period:
					// December for calendar-year periodicity, August for campaign periodicity.
					return moisDeclaration.Month == 12;
				}
				else if (periodicitePaieTaxe == ParametreCst.PeriodicitePaieTaxeEnum.ACMPG)
				{
					return moisDeclaration.Month == 08;
				}
			}

			return false;
		}
		#endregion

		#region Annualisation sucre
		/// <summary>
		/// Indique si le mois en cours est dans l'annualisation
		/// </summary>
		public static bool AnnualisationSucre(ParametreCst.PeriodPaieTaxeSucreEnum periodPaieTaxeSucre)
		{
			return periodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.AAC || periodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.ACV;
		}

		/// <summary>
		/// Permet de connaitre le premier mois de l'annualisation sucre
		/// </summary>
		public static DateTime PremierMoisTaxeAnnualiseSucre(ParametreCst.PeriodPaieTaxeSucreEnum periodPaieTaxeSucre, DateTime moisDeclaration)
		{
			if (AnnualisationSucre(periodPaieTaxeSucre))
			{
				if (periodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.AAC)
				{
					return new DateTime(moisDeclaration.Year, 01, 1);
				}
				else if (periodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.ACV)
				{
					if (moisDeclaration.Month >= 08)
					{
						return new DateTime(moisDeclaration.Year, 08, 1);
					}
					return new DateTime(moisDeclaration.Year - 1, 08, 1);
				}
			}

			return DateHelper.SqlMinValue;
		}

		/// <summary>
		/// Indique si le mois en cours est un mois qui va entrainer le paiement d'une annualisation sucre
		/// </summary>
		public static bool MoisPaiementTaxeAnnualiseSucre(ParametreCst.PeriodPaieTaxeSucreEnum periodPaieTaxeSucre, DateTime moisDeclaration)
		{
			if (AnnualisationSucre(periodPaieTaxeSucre))
			{
				if (periodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.AAC)
				{
					return moisDeclaration.Month == 12;
				}
				else if (periodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.ACV)
				{
					// Mirrors the wine rule: the campaign payment month is August, the same month
					// PremierMoisTaxeAnnualiseSucre returns as the period start.
					return moisDeclaration.Month == 08;
				}
			}

			return false;
		}
		#endregion

		#region Methodes diverses
		/// <summary>
		/// Permet de connaitre le mois déclaration à proposer à l'utilisateur
		/// </summary>
		/// <param name="listeHistoDRM">liste des historiques DRM</param>
		/// <param name="moisDeclaration">mois de dclaration de la drm</param>
		/// <returns>Le premier mois clotrable (3 mois antérieurs à la date du jour)</returns>
		public static DateTime MoisAncienCloturable(List<ImpressionDRMUIMoisHisto> listeHistoDRM, DateTime moisDeclaration)
		{
			DateTime moisClot;
			DateTime moisMax;
			if (listeHistoDRM.Count > 0)
			{
				// With history, the proposal is the month following the latest declared month,
				// normalised to day 1.
				moisMax = listeHistoDRM.Select(l => l.Mois).Max();
				moisClot = new DateTime(moisMax.Year, moisMax.Month, 1);
				moisClot = moisClot.AddMonths(1);

				// Cut-off is the first day of the month three months before today. A candidate
				// later than that is not closable and the sentinel is returned instead.
				moisMax = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-3);
			}
			else
			{
				// Without history, the proposal is the month before moisDeclaration. The day of
				// moisDeclaration is kept, not reset to 1.
				moisClot = moisDeclaration.AddMonths(-1);
				moisMax = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-3);
			}

			if (DateTime.Compare(moisClot, moisMax) > 0)
			{
				return DateHelper.SqlMinValue;
			}
			return moisClot;
		}


		/// <summary>
		/// Le mois de la déclaration est calculé par rapport au premier mois de la liste
		/// s'il n'existe pas de premier mois, il est calculé par rapport à la date de travail
		/// (internet+) ou par rapport à la date de création de l'entreprise fiscale (ComptaMat)
		/// </summary>
		/// <param name="nouvellelisteMois">La nouvelle liste de mois de déclaration possibles</param>
		/// <param name="entreFiscId">Identifiant de l'entreprise fiscale</param>
		/// <param name="dateTravail">La date de travail</param>
		/// <param name="premiereDateProvider">Le délégué pour calculer la date de création de l'entreprise fiscale pour l'internet+</param>
		/// <returns>le mois de déclaration estimé</returns>
		public static BusinessResult<DateTime> DonnerMoisDeclaration(List<ImpressionDRMUIMoisHisto> nouvellelisteMois, Guid entreFiscId, DateTime dateTravail, MethodeServicePourRenvoyerPremiereDate premiereDateProvider)
		{
			return DonnerMoisDeclaration(nouvellelisteMois.Select(date => date.Mois), entreFiscId, dateTravail, premiereDateProvider);
		}

		/// <summary>
		/// Le mois de la déclaration est calculé par rapport au premier mois de la liste
		/// s'il n'existe pas de premier mois, il est calculé par rapport à la date de travail
		/// (internet+) ou par rapport à la date de création de l'entreprise fiscale (ComptaMat)
		/// </summary>
		/// <param name="nouvellelisteMois">La nouvelle liste de mois de déclaration possibles</param>
		/// <param name="entreFiscId">Identifiant de l'entreprise fiscale</param>
		/// <param name="dateTravail">La date de travail</param>
		/// <param name="premiereDateProvider">Le délégué pour calculer la date de création de l'entreprise fiscale pour l'internet+</param>
		/// <returns>le mois de déclaration estimé</returns>
		public static BusinessResult<DateTime> DonnerMoisDeclaration(List<EntrFiscMoisHistoDRM> nouvellelisteMois, Guid entreFiscId, DateTime dateTravail, MethodeServicePourRenvoyerPremiereDate premiereDateProvider)
		{
			// Entries with no month are skipped, so a list holding only such entries is treated as
			// empty.
			return DonnerMoisDeclaration(nouvellelisteMois.Where(date => date.Mois.HasValue).Select(date => date.Mois.Value), entreFiscId, dateTravail, premiereDateProvider);
		}

		/// <summary>
		/// Le mois de la déclaration est calculé par rapport au premier mois de la liste
		/// s'il n'existe pas de premier mois, il est calculé par rapport à la date de travail
		/// (internet+) ou par rapport à la date de création de l'entreprise fiscale (ComptaMat)
		/// </summary>
		/// <param name="nouvellelisteMois">La nouvelle liste de mois de déclaration possibles</param>
		/// <param name="entreFiscId">Identifiant de l'entreprise fiscale</param>
		/// <param name="dateTravail">La date de travail</param>
		/// <param name="premiereDateProvider">Le délégué pour calculer la date de création de l'entreprise fiscale pour l'internet+</param>
		/// <returns>le mois de déclaration estimé</returns>
		private static BusinessResult<DateTime> DonnerMoisDeclaration(IEnumerable<DateTime> nouvellelisteMois, Guid entreFiscId, DateTime dateTravail, MethodeServicePourRenvoyerPremiereDate premiereDateProvider)
		{
			BusinessResult<DateTime> businessResult = new BusinessResult<DateTime>();

			// An empty list asks the provider for a start date. Its errors are merged into the
			// result, and dateTravail is the fallback when it returns no date.
			if (!nouvellelisteMois.Any())
			{
				DateTime? retourPremiereDate = premiereDateProvider(entreFiscId, out BusinessResult businessResultPremiereDate);
				businessResult.Merge(businessResultPremiereDate);
				businessResult.Value = !retourPremiereDate.HasValue ? dateTravail : retourPremiereDate.Value;
			}
			else
			{
				// Takes the first element in list order, not the latest month, so callers must
				// pass the list already ordered with the reference month first.
				businessResult.Value = nouvellelisteMois.First();
				businessResult.Value = businessResult.Value.AddMonths(1);
			}

			return businessResult;
		}

		/// <summary>
		/// Donner la periode de campagne
		/// </summary>
		/// <param name="periodiciteCampagne">Périodicité campagne</param>
		/// <param name="dt">Date quelconque dans la période à définir</param>
		/// <param name="exoComptaSocieNegociant">Exercice comptable de la société négociant</param>
		/// <param name="moisDebutCampagne">Si la période est autre, le mois de début de la campagne est renseigné</param>
		/// <param name="dtDebut">Date de début de la période de campagne</param>
		/// <param name="dtFin">Date de fin de la période de campagne</param>
		public static void PeriodeCampagne(ParametreCst.PeriodiciteCampagneEnum periodiciteCampagne, DateTime dt, ExoComptaMat exoComptaSocieNegociant, int? moisDebutCampagne, out DateTime dtDebut, out DateTime dtFin)
		{
			switch (periodiciteCampagne)
			{
				case ParametreCst.PeriodiciteCampagneEnum.AnneeCivile:
					DefinirPeriodeCampagnePourAnneeCivile(dt, out dtDebut, out dtFin);
					break;

				case ParametreCst.PeriodiciteCampagneEnum.ExerciceComptable:
					DefinirPeriodeCampagnePourExerciceComptable(dt, exoComptaSocieNegociant, out dtDebut, out dtFin);
					break;

				case ParametreCst.PeriodiciteCampagneEnum.Autre:
					DefinirPeriodeCampagnePourAutre(dt, moisDebutCampagne, out dtDebut, out dtFin);
					break;

				// Any unrecognised periodicity falls back to the wine campaign (August–July).
				default:
				case ParametreCst.PeriodiciteCampagneEnum.CampagneViticole:
					DefinirPeriodeCampagnePourCampagneViticole(dt, out dtDebut, out dtFin);
					break;
			}
		}

		/// <summary>
		/// Donner la periode de campagne d'une année civile
		/// </summary>
		/// <param name="dt">Date quelconque dans la période à définir</param>
		/// <param name="dtDebut">Date de début de la période de campagne</param>
		/// <param name="dtFin">Date de fin de la période de campagne</param>
		private static void DefinirPeriodeCampagnePourAnneeCivile(DateTime dt, out DateTime dtDebut, out DateTime dtFin)
		{
			dtDebut = new DateTime(dt.Year, 1, 1);
			dtFin = new DateTime(dt.Year, 12, 31);
		}

		/// <summary>
		/// Donner la periode de campagne autre période
		/// </summary>
		/// <param name="dt">Date quelconque dans la période à définir</param>
		/// <param name="moisDebutCampagne">Mois de début de campagne</param>
		/// <param name="dtDebut">Date de début de la période de campagne</param>
		/// <param name="dtFin">Date de fin de la période de campagne</param>
		private static void DefinirPeriodeCampagnePourAutre(DateTime dt, int? moisDebutCampagne, out DateTime dtDebut, out DateTime dtFin)
		{
			// moisDebutCampagne must have a value for the Autre periodicity; .Value throws
			// otherwise. Example: start month 10, date 2024-03-15 gives 2023-10-01 to 2024-09-30.
			if (dt.Month < moisDebutCampagne.Value)
			{
				dtDebut = new DateTime(dt.Year - 1, moisDebutCampagne.Value, 1);
				// The end is the day before the next campaign start, so month lengths and leap
				// years need no special handling.
				dtFin = new DateTime(dt.Year, moisDebutCampagne.Value, 1).AddDays(-1);
			}
			else
			{
				dtDebut = new DateTime(dt.Year, moisDebutCampagne.Value, 1);
				dtFin = new DateTime(dt.Year + 1, moisDebutCampagne.Value, 1).AddDays(-1);
			}
		}

		/// <summary>
		/// Donner la periode de campagne en campagne viticole
		/// </summary>
		/// <param name="dt">Date quelconque dans la période à définir</param>
		/// <param name="dtDebut">Date de début de la période de campagne</param>
		/// <param name="dtFin">Date de fin de la période de campagne</param>
		private static void DefinirPeriodeCampagnePourCampagneViticole(DateTime dt, out DateTime dtDebut, out DateTime dtFin)
		{
			if (dt.Month >= 08)
			{
				dtDebut = new DateTime(dt.Year, 08, 1);
				dtFin = new DateTime(dt.Year + 1, 07, 31);
			}
			else
			{
				dtDebut = new DateTime(dt.Year - 1, 08, 1);
				dtFin = new DateTime(dt.Year, 07, 31);
			}
		}

		/// <summary>
		/// Donner la periode de campagne en campagne exercice comptable
		/// </summary>
		/// <param name="dt">Date quelconque dans la période à définir</param>
		/// <param name="exoComptaSocieNegociant">Exercice comptable de la société négociant</param>
		/// <param name="dtDebut">Date de début de la période de campagne</param>
		/// <param name="dtFin">Date de fin de la période de campagne</param>
		private static void DefinirPeriodeCampagnePourExerciceComptable(DateTime dt, ExoComptaMat exoComptaSocieNegociant, out DateTime dtDebut, out DateTime dtFin)
		{
			// Inside the known fiscal year it is returned unchanged. Outside it, the same start
			// and end day/month are projected onto the year of dt.
			if ((dt.CompareTo(exoComptaSocieNegociant.DtDebut) >= 0) && (dt.CompareTo(exoComptaSocieNegociant.DtFin) <= 0))
			{
				dtDebut = exoComptaSocieNegociant.DtDebut;
				dtFin = exoComptaSocieNegociant.DtFin;
			}
			else
			{
				int an = 0;
				int an2 = 0;

				// When the fiscal year spans two calendar years, dt before the start month belongs
				// to the year that began last year (an = -1). Otherwise the end falls next year
				// (an2 = 1). A fiscal year within one calendar year keeps both offsets at zero.
				if ((exoComptaSocieNegociant.DtFin.Year - exoComptaSocieNegociant.DtDebut.Year) != 0)
				{
					if (dt.Month < exoComptaSocieNegociant.DtDebut.Month)
					{
						an = -1;
					}
					else
					{
						an2 = 1;
					}
				}

				// A start or end on the last day of its month is kept at month end in the target
				// year, so a 28 Feb end becomes 29 Feb in a leap year and the reverse, instead of
				// an invalid or shifted date.
				if (exoComptaSocieNegociant.DtDebut.Day == DateTime.DaysInMonth(exoComptaSocieNegociant.DtDebut.Year, exoComptaSocieNegociant.DtDebut.Month))
				{
					dtDebut = new DateTime(dt.Year + an, exoComptaSocieNegociant.DtDebut.Month, DateTime.DaysInMonth(dt.Year + an, exoComptaSocieNegociant.DtDebut.Month));
				}
				else
				{
					dtDebut = new DateTime(dt.Year + an, exoComptaSocieNegociant.DtDebut.Month, exoComptaSocieNegociant.DtDebut.Day);
				}

				if (exoComptaSocieNegociant.DtFin.Day == DateTime.DaysInMonth(exoComptaSocieNegociant.DtFin.Year, exoComptaSocieNegociant.DtFin.Month))
				{
					dtFin = new DateTime(dt.Year + an2, exoComptaSocieNegociant.DtFin.Month, DateTime.DaysInMonth(dt.Year + an2, exoComptaSocieNegociant.DtFin.Month));
				}
				else
				{
					dtFin = new DateTime(dt.Year + an2, exoComptaSocieNegociant.DtFin.Month, exoComptaSocieNegociant.DtFin.Day);
				}
			}
		}

		/// <summary>
		/// Permet de savoir si c'est une campagne lié à l'exercice client WIN
		/// </summary>
		public static bool ComptaMatSurExoCompta(ParametreCst.PeriodiciteCampagneEnum periodiciteCampagne)
		{
			return periodiciteCampagne == ParametreCst.PeriodiciteCampagneEnum.ExerciceComptable;
		}

		/// <summary>
		/// Calcul du nom de fichier PDF 
		/// </summary>
		/// <param name="moisDeclaration">Mois de déclaration</param>
		/// <param name="identImpression">Type d'impression (correspond au premier caractère du nom du fichier)</param>
		/// <param name="entrFiscId">Id de l'entreprise fiscale</param>
		/// <param name="cultureInfo">Info de la  culture </param>
		public static string NomFichierPdf(DateTime moisDeclaration, DeclarationCst.IdentifiantImpressionPDFEnum identImpression, string societeCode, Guid entrFiscId, IFormatProvider cultureInfo)
		{
			// Name shape: société code + print type code + "_" + entity id + "_" + yyyyMM +
			// ".pdf". Example: month 2024-03 ends in "_202403.pdf".
			return societeCode + EnumHelper.GetDataValue(identImpression) + "_" + entrFiscId.ToString() + "_" + moisDeclaration.ToString("yyyyMM", cultureInfo) + ".pdf";
		}

		/// <summary>
		/// Calcul le nombre de mois de la campagne en partant du mois de début de campagne
		/// </summary>
		/// <param name="dtDebut">Date de début de la campagne</param>
		/// <param name="dtFin">Date de fin de campagne</param>
		public static int CalculerNbMoisCampagne(DateTime dtDebut, DateTime dtFin)
		{
			// Whole months are counted inclusively and days are ignored. A start after the end
			// gives 0.
			if (dtDebut.CompareTo(dtFin) > 0)
			{
				return 0;
			}
			else if (dtDebut.Year == dtFin.Year)
			{
				return (dtFin.Month - dtDebut.Month) + 1;
			}
			else
			{
				// Example: 2023-08 to 2024-07 gives (12-8)+1+7+0 = 12.
				return (12 - dtDebut.Month) + 1 + dtFin.Month + ((dtFin.Year - dtDebut.Year - 1) * 12);
			}
		}

		/// <summary>
		/// Renseigner si on doit éditer le droit acquitté ou non, sur diverses conditions
		/// </summary>
		/// <param name="entrFisc">Entité entreprise fiscale</param>
		/// <param name="paramEntrFisc">Entité paramètrage fiscal entreprise</param>
		/// <param name="existePaiementMiseBt">Indique si un paiement contient la taxe acquittée</param>
		/// <param name="existeVAUniquementAcquitte">Indique s'il y a au moins une entrée vin alcool uniquement en droit acquitté</param>
		/// <returns>Vrai si on saisie les droits acquittés</returns>
		public static bool DRMExclureEditionDroitAcquitte(EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, bool existePaiementMiseBt, bool existeVAUniquementAcquitte)
		{
			Requires.NotNull(entrFisc, nameof(entrFisc));

			if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant)
			{
				// Only a harvester can be excluded. A missing fiscal parameter counts as not
				// dematerialised, and the Champagne region comparison ignores case.
				if ((paramEntrFisc == null || !paramEntrFisc.EstDematDRM) && !string.Equals(entrFisc.ParamRegionId, ParametreCst.ParamRegionCode.Champagne, StringComparison.OrdinalIgnoreCase) && !existeVAUniquementAcquitte)
				{
					return existePaiementMiseBt || entrFisc.ModePaieCapsBanal == ParametreCst.ModePaieCapsEnum.Paye || entrFisc.ModePaieCapsPerso == ParametreCst.ModePaieCapsEnum.Paye;
				}
			}

			return false;
		}

		/// <summary>
		/// Récupère la date limite d'utilisation pour ComptaMat
		/// </summary>
		/// <param name="dtFinProductionVinAlc">Date CIVA</param>
		public static DateTime? DtFinUtilisationComptaMat(DateTime? dtFinProductionVinAlc)
		{
			if (!dtFinProductionVinAlc.HasValue)
			{
				return null;
			}
			if (EstDtFinProductionJamaisUtilise(dtFinProductionVinAlc))
			{
				return dtFinProductionVinAlc.Value;
			}
			// A real end date is reduced to the first of its month. The "never used" marker date
			// is returned untouched so callers can still recognise it.
			return new DateTime(dtFinProductionVinAlc.Value.Year, dtFinProductionVinAlc.Value.Month, 1);
		}

		/// <summary>
		/// Indique si la date de fin de production est jamais utilisée
		/// </summary>
		public static bool EstDtFinProductionJamaisUtilise(DateTime? dtFinProductionVinAlc)
		{
			if (dtFinProductionVinAlc.HasValue)
			{
				return dtFinProductionVinAlc.Value.CompareTo(ParametreCst.DtJamaisUtilise) == 0;
			}
			return false;
		}

		/// <summary>
		/// Détermine si une date de fin de production (CIVA) est dépassée (vrai si oui) pour ce producteur
		/// Version antérieure à Win 5.0 (nouvelle version : EstDtFinUtilisationDepasseeComptaMat ci-dessous)
		/// </summary>
		/// <param name="entrFisc">Entité Entreprise fiscale</param>
		/// <param name="exoComptaNegociant">Exercice comptable de la société négociant</param>
		/// <param name="dtSaisie">Date de fin de production</param>
		public static DateTime? DtFinProductionInterdite(EntrFisc entrFisc, ExoComptaMat exoComptaNegociant, DateTime dtSaisie)
		{
			Requires.NotNull(entrFisc, nameof(entrFisc));

			DateTime dtDebut;
			DateTime dtFin;

			PeriodeCampagne(entrFisc.PeriodiciteCampagne, dtSaisie, exoComptaNegociant, entrFisc.MoisDebutCampagne, out dtDebut, out dtFin);
			// A date on or before the campaign start yields the start itself; any later date
			// yields the day after the campaign end.
			if (dtSaisie.CompareTo(dtDebut) <= 0)
			{
				return dtDebut;
			}
			return dtFin.AddDays(1);
		}

		/// <summary>
		/// Détermine si une date de fin de production (CIVA) est dépassée (vrai si oui) pour ce producteur
		/// </summary>
		/// <param name="dateAVerifier">Date à vérifier</param>
		/// <param name="listeVinAlcEntrFisc">Liste des liens vin alcool - entreprise fiscale</param>
		/// <param name="entrFiscId">Id de l'entreprise fiscale</param>
		public static bool EstDtFinUtilisationDepassee(DateTime dateAVerifier, List<VinAlcEntrFisc> listeVinAlcEntrFisc, Guid entrFiscId)
		{
			if (listeVinAlcEntrFisc == null)
			{
				return false;
			}

			VinAlcEntrFisc vinAlcEntrFisc = listeVinAlcEntrFisc.Find(ve => GuidHelper.IsEqual(ve.EntrFiscId, entrFiscId));
			if (vinAlcEntrFisc == null || !vinAlcEntrFisc.DtFinProduction.HasValue)
			{
				return false;
			}
			// Strict comparison: the end-of-production day itself is still allowed.
			if (vinAlcEntrFisc.DtFinProduction.Value.CompareTo(dateAVerifier) < 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Détermine si une date de fin de production (CIVA) est dépassée (vrai si oui) pour ce producteur
		/// Version ComptaMat : on se base sur le premier jour du mois
		/// </summary>
		/// <param name="dateAVerifier">Date à vérifier</param>
		/// <param name="listeVinAlcEntrFisc">Liste des liens vin alcool - entreprise fiscale</param>
		/// <param name="entrFiscId">Id de l'entreprise fiscale</param>
		public static bool EstDtFinUtilisationDepasseeComptaMat(DateTime dateAVerifier, List<VinAlcEntrFisc> listeVinAlcEntrFisc, Guid entrFiscId)
		{
			if (listeVinAlcEntrFisc == null)
			{
				return false;
			}

			VinAlcEntrFisc vinAlcEntrFisc = listeVinAlcEntrFisc.Find(ve => GuidHelper.IsEqual(ve.EntrFiscId, entrFiscId));
			if (vinAlcEntrFisc == null || !vinAlcEntrFisc.DtFinProduction.HasValue)
			{
				return false;
			}

			// The ComptaMat variant compares the first of the end month with <=, so the whole end
			// month already counts as past, unlike EstDtFinUtilisationDepassee.
			if (new DateTime(vinAlcEntrFisc.DtFinProduction.Value.Year, vinAlcEntrFisc.DtFinProduction.Value.Month, 1).CompareTo(dateAVerifier) <= 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Indique si l'édition est UNIQUEMENT l'impression du registre E-S
		/// </summary>
		/// <param name="impressionDRM">L'impression DRM</param>
		/// <returns>Vrai si l'édition est l'édition du registre E-S uniquement</returns>
		public static bool EstImpressionRegistreESUniquement(DeclarationCst.ImpressionsDRMEnum impressionDRM)
		{
			// RegistreES must be set and none of the other listed editions; flags not listed here
			// do not affect the result.
			return ((impressionDRM & DeclarationCst.ImpressionsDRMEnum.RegistreES) == DeclarationCst.ImpressionsDRMEnum.RegistreES) &&
				((impressionDRM & DeclarationCst.ImpressionsDRMEnum.BalanceDouane) != DeclarationCst.ImpressionsDRMEnum.BalanceDouane) &&
				((impressionDRM & DeclarationCst.ImpressionsDRMEnum.BalanceDéclarant) != DeclarationCst.ImpressionsDRMEnum.BalanceDéclarant) &&
				((impressionDRM & DeclarationCst.ImpressionsDRMEnum.ListeDAADSA) != DeclarationCst.ImpressionsDRMEnum.ListeDAADSA) &&
				((impressionDRM & DeclarationCst.ImpressionsDRMEnum.JustificatifES) != DeclarationCst.ImpressionsDRMEnum.JustificatifES) &&
				((impressionDRM & DeclarationCst.ImpressionsDRMEnum.DAI) != DeclarationCst.ImpressionsDRMEnum.DAI);
		}
		#endregion

		#region Gestion export Douane

		/// <summary>
		/// Construire la chaine d'export des douanes
		/// </summary>	
		/// <param name="numAccise">Numéro d' agrément</param>
		/// <param name="typeRegistre">Code  du  registre</param>
		/// <param name="nomRegistre">Libellé  du  registre</param>
		/// <param name="date">Date et heure d'export</param>
		/// <param name="dateCloture">Date  de  cloture  du  registre</param>
		/// <param name="moisDebut">Mois de début  du  trimestre</param>
		/// <param name="typeRegDouane">type  registre viti (mensuel / trimestriel)</param>
		/// <param name="typeEdition">Type d'édition (seulement vins ou en 1 seul fichier vins et agri)</param>
		/// <returns>le nom du fichier zip </returns>		
		public static string ConstrtuireChaineExportDouane(string numAccise, string typeRegistre, string nomRegistre, DateTime date, DateTime dateCloture, int moisDebut, DeclarationCst.TypeRegistreDouaneEsp typeRegDouane, DeclarationCst.TypeEditionDRMEnum typeEdition)
		{
			string strPeriodique = string.Empty;
			string strDate = string.Empty;

			// The timestamp suffix is appended for every edition type except SeulVins; a wine-only
			// export name carries no date and time part.
			if(typeEdition != DeclarationCst.TypeEditionDRMEnum.SeulVins)
			{
				strDate = ConstruireDateExport(date);
			}


			if (typeRegDouane == DeclarationCst.TypeRegistreDouaneEsp.Mensuel)
			{
				// Month is written without a leading zero: March gives "_3M", November "_11M".
				strPeriodique = "_" + dateCloture.Month.ToString(CultureInfo.InvariantCulture) + "M";
			}
			else if (typeRegDouane == DeclarationCst.TypeRegistreDouaneEsp.Trimestriel)
			{
				// Quarter number counted from moisDebut, wrapping past December. Example:
				// moisDebut 8, closing month 2 gives (2+12-8)/3+1 = 3, so "_3T"; closing month 8
				// gives "_1T". Same arithmetic as RenvoieNumeroTrimestre; keep them in step.
				strPeriodique = "_" + (((dateCloture.Month >= moisDebut) ? dateCloture.Month - moisDebut : dateCloture.Month + 12 - moisDebut) / 3 + 1) + "T";
			}

			// Example: accise "X", register "R", name "N", closing 2023-03, monthly, SeulVins
			// gives "X_R_N_2023_3M". Any other edition appends "_ddMMyyyyHHmmss".
			return numAccise + "_" + typeRegistre + "_" + nomRegistre + "_" + dateCloture.Year.ToString(CultureInfo.InvariantCulture) + strPeriodique + strDate;
		}


		/// <summary>
		/// Déterminer le numéro du trimestre
		/// </summary>
		/// <param name="dateCloture">La date de cloture</param>
		/// <param name="moisDebut">Le mois de début de campagne</param>
		/// <returns>Le numéro du trimestre</returns>
		private static int RenvoieNumeroTrimestre(DateTime dateCloture, int moisDebut)
		{
			int numTrimestre;

			if (dateCloture.Month >= moisDebut)
			{
				// Quarters are counted relative to the campaign start month, not the calendar
				// year. Months before moisDebut belong to the tail of the campaign started the
				// previous calendar year.
				numTrimestre = ((dateCloture.Month - moisDebut) / 3 + 1);
			}
			else
			{
				numTrimestre = ((dateCloture.Month + 12 - moisDebut) / 3 + 1);
			}
			return numTrimestre;
		}


		/// <summary>
		/// Construire la chaine d'affichage de la périodicité        
		/// </summary>
		/// <param name="periodicite">Périodicité  du  registre</param>
		/// <param name="dateCloture">Date de cloture du registre</param>
		/// <param name="moisDebut">Mois de début du trimestre</param>
		/// <param name="culture">Culture info </param>
		/// <returns>la chaine de périodicité  </returns>
		public static string LibellePeriodiciteDouane(DeclarationCst.TypeRegistreDouaneEsp periodicite, DateTime dateCloture, int moisDebut, IFormatProvider culture)
		{
			string periodiciteValeur = string.Empty;

			switch (periodicite)
			{
				case DeclarationCst.TypeRegistreDouaneEsp.Mensuel:
					periodiciteValeur += dateCloture.ToString(" yyyy MMMM", culture);
					break;
				case DeclarationCst.TypeRegistreDouaneEsp.Trimestriel:
					int numTrimestre = RenvoieNumeroTrimestre(dateCloture, moisDebut);

					if (numTrimestre == 1)
					{
						periodiciteValeur += dateCloture.ToString("yyyy : ", culture) + Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.1ER") + Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Trimestre");
					}
					else
					{
						periodiciteValeur += dateCloture.ToString("yyyy : ", culture) + numTrimestre.ToString(CultureInfo.InvariantCulture) +  Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.EME") + Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Trimestre");
					}
					break;
			}

			return periodiciteValeur;
		}

		/// <summary>
		/// Construire la chaine d'affichage de la périodicité Agri        
		/// </summary>
		/// <param name="periodicite">Périodicité  du  registre</param>
		/// <param name="dateCloture">Date de cloture du registre</param>
		/// <param name="moisDebut">Mois de début du trimestre</param>
		/// <param name="culture">Culture info </param>
		/// <returns>la chaine de périodicité  </returns>
		public static string LibellePeriodiciteAgriculture(DeclarationCst.TypeRegistreAgriEsp periodicite, DateTime dateCloture, int moisDebut, IFormatProvider culture)
		{
			string periodiciteValeur = string.Empty;

			switch (periodicite)
			{
				case DeclarationCst.TypeRegistreAgriEsp.Mensuel:
					periodiciteValeur += dateCloture.ToString(" yyyy MMMM", culture);
					break;
				case DeclarationCst.TypeRegistreAgriEsp.Trimestriel:
					int numTrimestre = RenvoieNumeroTrimestre(dateCloture, moisDebut);

					if (numTrimestre == 1)
					{
						periodiciteValeur += dateCloture.ToString("yyyy : ", culture) + Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.1ER") + Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Trimestre");
					}
					else
					{
						periodiciteValeur += dateCloture.ToString("yyyy : ", culture) + numTrimestre + Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.EME") + Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Trimestre");
					}
					break;
				case DeclarationCst.TypeRegistreAgriEsp.Annuel:
					int moisDeb = dateCloture.Month;

					// True for every month 1–12, since moisDeb - 11 is at most 1 only when moisDeb
					// is 12 and 12 - 11 = 1 is not below 1. So December falls to the else branch
					// and prints the single year; any other closing month prints the twelve months
					// ending with it. Example: closing 2024/03 gives "2023/04 - 2024/03".
					if ((moisDeb - 11) < 1)
					{
						// moisDeb + 1 is at most 12 here because December never reaches this
						// branch.
						DateTime dtCloturePrec = new DateTime(dateCloture.Year - 1, moisDeb + 1, 1);
						periodiciteValeur = dtCloturePrec.ToString("yyyy/MM", culture) + " - " + dateCloture.ToString("yyyy/MM", culture);
					}
					else
					{
						periodiciteValeur = dateCloture.ToString("yyyy", culture);
					}

					break;
			}

			return periodiciteValeur;
		}

		/// <summary>
		/// Construire la date de la chaine d'export des douanes
		/// </summary>
		/// <param name="date">Date et heure d'export</param>
		/// <returns> la date au format _jjmmAAAAhhnnss </returns>
		private static string ConstruireDateExport(DateTime date)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("_");

			// Each part is zero-padded to two digits so the suffix always has a fixed width: 5 Mar
			// 2024 09:07:03 gives "_05032024090703". The year is written as is.
			if (date.Day < 10)
			{
				sb.Append("0");
			}
			sb.Append(date.Day.ToString(CultureInfo.InvariantCulture));

			if (date.Month < 10)
			{
				sb.Append("0");
			}

			sb.Append(date.Month.ToString(CultureInfo.InvariantCulture));
			sb.Append(date.Year.ToString(CultureInfo.InvariantCulture));
			if (date.Hour < 10)
			{
				sb.Append("0");
			}
			sb.Append(date.Hour.ToString(CultureInfo.InvariantCulture));
			if (date.Minute < 10)
			{
				sb.Append("0");
			}
			sb.Append(date.Minute.ToString(CultureInfo.InvariantCulture));
			if (date.Second < 10)
			{
				sb.Append("0");
			}
			sb.Append(date.Second.ToString(CultureInfo.InvariantCulture));

			return sb.ToString();
		}
		#endregion

		/// <summary>
		/// Permet d'alimenter la liste des Data Appli Détention (DAI) stock fin CPG, avec les CRD sur manquant (stock réel inférieur au stock théorique)
		/// </summary>
		/// <param name="listeIterationRecapCRD">Liste des iterations du récapitulatif stock CRD</param>
		/// <returns>La liste des iterations des Data Appli Détention (DAI) stock fin CPG complétée (si un manque est detecté, sinon la liste est vide)</returns>
		public static List<DAIIterationSTOCKFINCPG> RecapCRDVersSTOCKFINCPG(List<DAIIterationRecapCRD> listeIterationRecapCRD)
		{
			Requires.NotNull(listeIterationRecapCRD, "listeIterationRecapCRD");

			List<DAIIterationSTOCKFINCPG> listeIterationSTOCKFINCPG = new List<DAIIterationSTOCKFINCPG>();
			foreach (DAIIterationRecapCRD iteration in listeIterationRecapCRD)
			{
				// Only shortfalls (theoretical above real) produce a line; a surplus or equal
				// stock adds nothing, so the list may be empty.
				if (iteration.StockTheorique > iteration.StockReel)
				{
					DAIIterationSTOCKFINCPG iterationSTOCKFINCPG = new DAIIterationSTOCKFINCPG();
					iterationSTOCKFINCPG.Capsule = CommonCst.CODE_OUI;

					decimal centilisation = Convert.ToDecimal(iteration.Centilisation);
					decimal stockTheorique = Convert.ToDecimal(iteration.StockTheorique);
					decimal stockReel = Convert.ToDecimal(iteration.StockReel);

					// Taxable volume equals centilisation times the missing units. Example:
					// centilisation 75 with 10 theoretical and 7 real gives 225.
					iterationSTOCKFINCPG.VolumeTaxableCRD = centilisation * (stockTheorique - stockReel);
					iterationSTOCKFINCPG.CodeCategorieImposable = iteration.CategPdtImposable;

					listeIterationSTOCKFINCPG.Add(iterationSTOCKFINCPG);
				}
			}

			return listeIterationSTOCKFINCPG;
		}

		/// <summary>
		/// Construire la sérialisation de DRM Cloture et l'envoyer par WCF Streaming
		/// </summary>
		public static DRMClotureStreamResponse ConstruireEtCloturerDRM(DRM drm, DateTime dtFinDeclaration, ExoComptaMat exoComptaSocie, List<DRMLiquidation> liquidationAnnualisee, Guid marquageEditionId, int nbEcrituresMarquees, DateTime dtSystemeMax, bool trtClotureAncienMois, System.IO.Stream fichierDematerialise, Dictionary<Dematerialisation.CodeBaliseEnum, List<Guid>> dicoCodeBalise1ASauver, Dictionary<Dematerialisation.CodeBaliseEnum, List<Guid>> dicoCodeBalise2ASauver, Func<DRMClotureStreamParameters, DRMClotureStreamResponse> cloturerDRM)
		{
			Requires.NotNull(cloturerDRM, nameof(cloturerDRM));

			DRMCloture drmCloture = new DRMCloture
			{
				DicoCodeBalise1ASauver = dicoCodeBalise1ASauver,
				DicoCodeBalise2ASauver = dicoCodeBalise2ASauver,
				DRM = drm,
				DtFinDeclaration = dtFinDeclaration,
				DtSystemeMax = dtSystemeMax,
				ExoComptaMat = exoComptaSocie,
				FichierDematerialise = fichierDematerialise,
				MarquageEditionId = marquageEditionId,
				NbEcrituresMarquees = nbEcrituresMarquees,
				TrtClotureAncienMois = trtClotureAncienMois
			};

			//Le fichier de stream doit être positionné au début pour la sérialisation
			if (drmCloture.FichierDematerialise != null)
			{
				// The demat stream may already have been read or written, so it is rewound before
				// serialisation to capture its full content.
				drmCloture.FichierDematerialise.Position = 0;
			}

			if (!liquidationAnnualisee.IsNullOrEmpty())
			{
				drmCloture.LiquidationAnnualisee.AddRange(liquidationAnnualisee);
			}

			// MemoryStream is declared as a known type because FichierDematerialise holds a stream
			// that the serializer must handle.
			DataContractSerializer serializer = new DataContractSerializer(typeof(DRMCloture), new[] { typeof(System.IO.MemoryStream) });
			DRMClotureStreamParameters inputParameters = new DRMClotureStreamParameters();
			using (inputParameters.InStream = new System.IO.MemoryStream())
			{
				serializer.WriteObject(inputParameters.InStream, drmCloture);
				// Rewound so the callback reads the serialised DRM from the start. The stream is
				// disposed as soon as cloturerDRM returns, so the callback must consume it
				// synchronously.
				inputParameters.InStream.Position = 0;

				return cloturerDRM(inputParameters);
			}
		}

		/// <summary>
		/// Complète les informations d'une iteration balan pour un DRM corse
		/// </summary>
		/// <param name="estVenteDirecte">indique si c'est une vente directe</param>
		/// <param name="vinTranqOuMousseux">indique si le vin est tranquille ou mousseux</param>
		/// <param name="estDestinataireCorse">indique si le destinataire est corse</param>
		/// <returns>objet contenant les informations</returns>
		public static InfoDrmCorse CompleterDRMCorse(bool estVenteDirecte, bool vinTranqOuMousseux, bool estDestinataireCorse)
		{
			return new InfoDrmCorse()
			{
				EstVenteDirecte = estVenteDirecte,
				VinTranqOuMousseux = vinTranqOuMousseux,
				EstDestinataireCorse = estDestinataireCorse
			};
		}

		/// <summary>
		/// Donner la ventilation du mouvement pour les DRM corses
		/// </summary>
		/// <param name="iterationBALAN">Iteration actuelle</param>
		/// <param name="trfDepotEntreEF">Nature depot depot entre enterprises fisacale</param>
		/// <returns>La ventilation actuelle</returns>
		public static int DonnerVentilationDMRCorse(DRMBalanceIterationBALAN iterationBALAN, bool trfDepotEntreEF)
		{
			Requires.NotNull(iterationBALAN, "iterationBALAN");

			//Verification si vin tranq ou vin moux
			if (!string.Equals(iterationBALAN.TypeVinTranquille, CommonCst.CODE_OUI, StringComparison.Ordinal)
				&& !string.Equals(iterationBALAN.TypeVinMousseux, CommonCst.CODE_OUI, StringComparison.Ordinal))
			{
				return 0;
			}

			//Verification si la ligne est à sortir
			if (!string.Equals(iterationBALAN.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.Ordinal))
			{
				return 0;
			}

			//Destination via vente
			if (string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Vente), StringComparison.Ordinal))
			{
				//Ventilation si en circu direct
				if (iterationBALAN.PaysTaxation == CommonCst.Pays.Pays_France[0])
				{
					//ventilation taxé par le présent EF
					if (EntrFiscRules.CodePostalCorse(iterationBALAN.PaysTaxation, iterationBALAN.CPVente))
					{
						if (iterationBALAN.StatutMvtAcciseClient.HasValue
							&& (iterationBALAN.StatutMvtAcciseClient.Value == ParametreCst.StatutMvtAcciseClient.AvecNumero))
						{
							return 2;
						}

						return 1;
					}

					//ventilation départ fiscale suspendue
					if (iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.SortieCRC ||
						iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.SortieDepot)
					{
						return 3;
					}

					//ventilation retour euro
					if (iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.RetourImp)
					{
						return 4;
					}

					//retour euro avec déclot + vente
					if (string.Equals(iterationBALAN.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal))
					{
						return 4;
					}

					return 1;
				}

				//Ventilation circu via entrepot ou via DSAC
				if (iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.SortieCRC ||
					iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.SortieDepot)
				{
					return 3;
				}

				//ventilation retour euro
				if (iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.RetourImp)
				{
					return 4;
				}

				return 0;
			}

			//Destination via dépot
			if (string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Depot), StringComparison.Ordinal))
			{
				//Depot entre EF Corse
				if (EntrFiscRules.CodePostalCorse(CommonCst.Pays.Pays_France[0], iterationBALAN.CPVente))
				{
					return trfDepotEntreEF ? 2 : 1;
				}

				//Ventilation circu via entrepot ou via DSAC
				if (iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.SortieCRC ||
					iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.SortieDepot)
				{
					return 3;
				}

				//ventilation retour euro
				if (iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.RetourImp)
				{
					return 4;
				}

				//retour euro avec déclot + dépot
				if (string.Equals(iterationBALAN.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal))
				{
					// Under CRD with a taxable exit this gives 4, otherwise 1. A deposit matching
					// no branch falls through to 0.
					return string.Equals(iterationBALAN.SortieTaxable, CommonCst.CODE_OUI, StringComparison.Ordinal) ? 4 : 1;
				}
			}

			return 0;
		}


		/// <summary>
		/// Donner le titre du mouvement en fonction du mode de circulation
		/// </summary>
		/// <param name="paramCircu">Nature du mode circulation</param>
		/// <param name="etatFiscal">Etat fiscale</param>
		/// <returns>Le titre en fonction du mouvement</returns>
		public static string DonnerTitreMvtEtCRD(ParametreCst.ModeCirculation paramCircu, string etatFiscal)
		{
			string titreMvt = EnumHelper.GetDataValue(paramCircu);
			// The title is the circulation code with "1" appended under CRD and "0" otherwise.
			if (StringHelperGc.CompareNullable(etatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD) == 0)
			{
				titreMvt += "1";
			}
			else
			{
				titreMvt += "0";
			}

			return titreMvt;
		}

		/// <summary>
		/// Purpose: Savoir si le codes balises fait partie de la rubrique Stock
		/// </summary>
		/// <param name="codeBalise">Code balise noeud à renommer EV</param>
		/// <returns>Si c'est une balise stock on retourne vrai sinon faux</returns>
		public static bool EstBaliseStock(Dematerialisation.CodeBaliseEnum? codeBalise)
		{
			return codeBalise.HasValue
				&& (codeBalise == CodeBaliseEnum.STOCBV || codeBalise == CodeBaliseEnum.STOCAP
					|| codeBalise == CodeBaliseEnum.TOTSV || codeBalise == CodeBaliseEnum.TOTAP
					|| codeBalise == CodeBaliseEnum.STOTBV || codeBalise == CodeBaliseEnum.STOTAP
					|| codeBalise == CodeBaliseEnum.STOTSUR || codeBalise == CodeBaliseEnum.STOCSUR
					);
		}

		#region DRM Anivin

		/// <summary>
		/// Renseigner l'information sur le type de vin via le texte de la catégorie du produit imposable(Pour impression DRM)
		/// </summary>
		/// <param name="categPdtImposableId">La catégorie du produit imposable</param>
		/// <returns>Donne l'information sur le type du vin</returns>
		public static DeclarationCst.ImpressionDRMInfoTypeVinEnum RenseignerImpressionDRMInfoTypeVin(string categPdtImposableId)
		{
			if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.Tranquille, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.VinTranquille;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.Mousseux, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.VinMousseux;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.VDN, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.VinDouxNaturel;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.AlcSup22, StringComparison.OrdinalIgnoreCase) ||
					string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.AlcSup25, StringComparison.OrdinalIgnoreCase) ||
					string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.Premix, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.Alcool;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.CPH, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.CPH;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.POIRE, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.Poire;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.HYDRO, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.Hydromel;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.PETRA, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.PetillantRaisin;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.Intermediaire, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.ProduitIntermediaire;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.BiereInf28, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.BiereInf28;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.BiereSup18, StringComparison.OrdinalIgnoreCase) ||
						string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.Bieresup28, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.BiereSup28;
			}
			else if (string.Equals(categPdtImposableId, ParametreCst.CategPdtImposableCode.Rhum, StringComparison.OrdinalIgnoreCase))
			{
				return DeclarationCst.ImpressionDRMInfoTypeVinEnum.Rhum;
			}

			// An unknown or null category returns the enum default, which callers cannot tell
			// apart from its first member.
			return default(DeclarationCst.ImpressionDRMInfoTypeVinEnum);
		}

		/// <summary>
		/// Renseigner les informations sur le type de vin pour une iteration Balan
		/// </summary>
		/// <param name="infoVinAlc">Information sur le type de vin</param>
		/// <param name="iterationBALAN">Llteration à compléter</param>
		public static void RenseignerInfosTypeVinPourDRMBalanceIterationBALAN(DeclarationCst.ImpressionDRMInfoTypeVinEnum? infoVinAlc, DRMBalanceIterationBALAN iterationBALAN)
		{
			Requires.NotNull(iterationBALAN, "iterationBALAN");

			// Exactly one type flag is set to yes for a known type; a null type sets every flag to
			// no.
			iterationBALAN.TypeAlcool = infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.Alcool ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
			iterationBALAN.TypeVinTranquille = infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.VinTranquille ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
			iterationBALAN.TypeVinMousseux = infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.VinMousseux ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
			iterationBALAN.TypeVinDouxNaturel = infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.VinDouxNaturel ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
			iterationBALAN.TypeRhumAntilles = infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.Rhum ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
			iterationBALAN.TypeProduitIntermediaire = infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.ProduitIntermediaire ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
			// CPH, pear, mead and Petra share the single sparkling-CPH flag.
			iterationBALAN.TypeCPHPetillant =
				(infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.CPH
				|| infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.Poire
				|| infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.Hydromel
				|| infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.PetillantRaisin) ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
			iterationBALAN.TypeBiereInf28 = infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.BiereInf28 ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
			iterationBALAN.TypeBiereSup28 = infoVinAlc == DeclarationCst.ImpressionDRMInfoTypeVinEnum.BiereSup28 ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
		}

		/// <summary>
		/// Vérifier si l'itération est une itération de vin bloqué
		/// </summary>
		/// <param name="iterationBALAN">Iteration à verifier</param>
		/// <returns>Renvoi si l'iteration est bien bloquée</returns>
		public static bool EstIterationVinBloque(DRMBalanceIterationBALAN iterationBALAN)
		{
			Requires.NotNull(iterationBALAN, "iterationBALAN");

			return iterationBALAN.NatureLigne == DeclarationCst.NatureLigneDRMBalance.ClotureCRD
				|| iterationBALAN.NatureLigne == DeclarationCst.NatureLigneDRMBalance.DepotCRD;
		}

		/// <summary>
		/// Test si l'ecriture est une écriture éligible Anivin
		/// </summary>
		/// <param name="iterationBALAN">Iteration de la balan à tester</param>
		/// <param name="entrepotFiscal">L'entrepot fiscal</param>
		/// <param name="qualiteAlcoolId">Qualité alcool à tester</param>
		/// <returns>Vrai si l'écriture est éligible Anivin</returns>
		public static bool EstEcritureCompatibleAnivin(DRMBalanceIterationBALAN iterationBALAN, EntrFisc entrepotFiscal, string qualiteAlcoolId)
		{
			Requires.NotNull(iterationBALAN, "iterationBALAN");

			return
				MvtComptaMatRules.EstMouvementEnSuspensionDeDroits(iterationBALAN.DetentionDroit)
				&& (EstEcritureVenteAnivin(iterationBALAN, entrepotFiscal) || EstEcritureAppositionAnivin(iterationBALAN, entrepotFiscal))
				&& MvtComptaMatRules.EstMouvementTypeVinAlcool(iterationBALAN.TypeMvtProduit)
				&& EstVinAnivin(iterationBALAN, qualiteAlcoolId);
		}

		/// <summary>
		/// Test si l'ecriture est une écriture d'apposition Anivin
		/// </summary>
		/// <param name="iterationBALAN">Iteration de la balan à tester</param>
		/// <param name="entrepotFiscal">L'entrepot fiscal</param>
		/// <returns>Vrai si l'écriture est une écriture d'apposition Anivin, sinon faux</returns>
		private static bool EstEcritureAppositionAnivin(DRMBalanceIterationBALAN iterationBALAN, EntrFisc entrepotFiscal)
		{
			return
				string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Apposition), StringComparison.OrdinalIgnoreCase)
				&& Lanlavik.GC.ComptaMat.Parametre.EntrFiscRules.PaiementCapsule(iterationBALAN.TypeCapsule.GetValueOrDefault(ParametreCst.TypeCapsuleEnum.Non), entrepotFiscal) == ParametreCst.ModePaieCapsEnum.Paye
				&& iterationBALAN.RegistreId == ParametreCst.Registre.Anivin
				&& string.Equals(iterationBALAN.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Test si l'ecriture est une écriture de vente Anivin
		/// </summary>
		/// <param name="iterationBALAN">Iteration de la balan à tester</param>
		/// <param name="entrepotFiscal">L'entrepot fiscal</param>
		/// <returns>Vrai si l'écriture est une écriture de vente Anivin, sinon faux</returns>
		private static bool EstEcritureVenteAnivin(DRMBalanceIterationBALAN iterationBALAN, EntrFisc entrepotFiscal)
		{
			return
				(MvtComptaMatRules.EstDocSortie(iterationBALAN.NatureMvt, iterationBALAN.Sens)
				|| (string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ModifConditionnementBulk), StringComparison.OrdinalIgnoreCase)
				&& (string.IsNullOrEmpty(iterationBALAN.ReferencePiece)
				|| !iterationBALAN.ReferencePiece.StartsWith(EnumHelper.GetDataValue(CommonCst.TypeDocumentEnum.CdnBouteilleTlq), StringComparison.OrdinalIgnoreCase))
				))
				&&
				Lanlavik.GC.ComptaMat.Parametre.EntrFiscRules.PaiementCapsule(iterationBALAN.TypeCapsule.GetValueOrDefault(ParametreCst.TypeCapsuleEnum.Non), entrepotFiscal) != ParametreCst.ModePaieCapsEnum.Paye;
		}

		/// <summary>
		/// Renseigner si le produit concerné is un vin tranquille DOC ou de table
		/// </summary>
		/// <param name="iterationBALAN">Iteration de la balan à tester</param>
		/// <param name="qualiteAlcoolId">Qualité d'alcool</param>
		/// <returns>Vrai ou faux</returns>
		private static bool EstVinAnivin(DRMBalanceIterationBALAN iterationBALAN, string qualiteAlcoolId)
		{
			if (!string.IsNullOrEmpty(qualiteAlcoolId) && !GuidHelper.IsNullOrEmpty(iterationBALAN.VinAlcId))
			{
				if (string.Compare(qualiteAlcoolId, ParametreCst.QualitesAlcCode.IGP, StringComparison.OrdinalIgnoreCase) == 0
					|| string.Compare(qualiteAlcoolId, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return string.Compare(iterationBALAN.TypeVinTranquille, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) == 0;
				}
			}

			return false;
		}

		/// <summary>
		/// Ajouter une écriture à la liste des itérations ANIVIN
		/// </summary>
		/// <param name="listeIterationANIVIN">La liste des itérations monitorée</param>
		/// <param name="iterationBALAN">L'itération à ajouter</param>
		public static void AlimenterListeIterationsAnivin(List<DRMAnivinIterationANIVIN> listeIterationANIVIN, DRMBalanceIterationBALAN iterationBALAN)
		{
			Requires.NotNull(listeIterationANIVIN, "listeIterationANIVIN");

			bool ajoutListe = false;
			int marche = 0;

			// Taxation in France, or with no taxation country, counts as market 1 unless
			// circulation is direct. Abroad, direct circulation is market 2 inside the EU and
			// market 3 outside; paid duty is market 1.
			if (iterationBALAN.PaysTaxation == CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2]
				|| string.IsNullOrEmpty(iterationBALAN.PaysTaxation))
			{
				ajoutListe = iterationBALAN.ModeCircu != ParametreCst.ModeCirculation.Direct;
				marche = 1;
			}
			else
			{
				if (iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.Direct)
				{
					ajoutListe = true;
					if (string.Equals(iterationBALAN.PaysUE, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
					{
						marche = 2;
					}
					else
					{
						marche = 3;
					}
				}
				else if (iterationBALAN.ModeCircu == ParametreCst.ModeCirculation.AcquittePaye)
				{
					ajoutListe = true;
					marche = 1;
				}
			}

			if (ajoutListe)
			{
				// One aggregate line per wine/alcohol and market. An added line needs VinAlcId to
				// have a value, as .Value throws otherwise.
				DRMAnivinIterationANIVIN iterationANIVIN = listeIterationANIVIN.Find(a => GuidHelper.IsEqual(a.VinAlcId, iterationBALAN.VinAlcId) && a.Marche == marche);
				if (iterationANIVIN == null)
				{
					iterationANIVIN = new DRMAnivinIterationANIVIN();
					iterationANIVIN.VinAlcId = iterationBALAN.VinAlcId.Value;
					iterationANIVIN.Marche = marche;
					listeIterationANIVIN.Add(iterationANIVIN);
				}

				if (string.Equals(iterationBALAN.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
				{
					iterationANIVIN.VolEffSortie = iterationANIVIN.VolEffSortie + iterationBALAN.VolEffSortie;
				}
				else
				{
					// Entries are netted against exits by reducing VolEffSortie, so the total can
					// become negative.
					iterationANIVIN.VolEffSortie = iterationANIVIN.VolEffSortie - iterationBALAN.VolEffEntree;
				}
			}
		}

		/// <summary>
		/// Renseigner si la région est compatible de la region Rhone Porvence pour inciter client a faire la demat Drm
		/// </summary>
		/// <param name="paramRegionId"> Code de la  region</param>
		/// <returns>Vrai par rapport à la région passée en paramètres</returns>
		public static bool EstParamRegionCompatibleDematDRMPourInciterClient(string paramRegionId)
		{
			return EstParamRegionCompatibleDematDRMRhoneProvence(paramRegionId) ||
				EstParamRegionCompatibleDematDRMInterSud(paramRegionId) ||
				EstParamRegionCompatibleDematDRMAlsace(paramRegionId) ||
				EstParamRegionCompatibleDematDRMBordeaux(paramRegionId) ||
				EstParamRegionCompatibleDematDRMBourgogne(paramRegionId) ||
				EstParamRegionCompatibleDematDRMInterLoire(paramRegionId);
		}

		/// <summary>
		/// Renseigner si la région est compatible de la region Alsace pour inciter client a faire la demat Drm
		/// </summary>
		/// <param name="paramRegionId"> Code de la  region</param>
		/// <returns>Vrai par rapport à la région passée en paramètres</returns>
		private static bool EstParamRegionCompatibleDematDRMAlsace(string paramRegionId)
		{
			return StringHelperGc.CompareChainesSansCasseSensitive(paramRegionId, ParametreCst.ParamRegionCode.Alsace);
		}

		/// <summary>
		/// Renseigner si la région est compatible de la region Bordeaux pour inciter client a faire la demat Drm
		/// </summary>
		/// <param name="paramRegionId"> Code de la  region</param>
		/// <returns>Vrai par rapport à la région passée en paramètres</returns>
		private static bool EstParamRegionCompatibleDematDRMBordeaux(string paramRegionId)
		{
			return StringHelperGc.CompareChainesSansCasseSensitive(paramRegionId, ParametreCst.ParamRegionCode.Bordeaux);
		}

		/// <summary>
		/// Renseigner si la région est compatible de la region Bourgogne pour inciter client a faire la demat Drm
		/// </summary>
		/// <param name="paramRegionId"> Code de la  region</param>
		/// <returns>Vrai par rapport à la région passée en paramètres</returns>
		private static bool EstParamRegionCompatibleDematDRMBourgogne(string paramRegionId)
		{
			return StringHelperGc.CompareChainesSansCasseSensitive(paramRegionId, ParametreCst.ParamRegionCode.Bourgogne);
		}

		/// <summary>
		/// Renseigner si la région est compatible de la region Inter Loire pour inciter client a faire la demat Drm
		/// </summary>
		/// <param name="paramRegionId"> Code de la  region</param>
		/// <returns>Vrai par rapport à la région passée en paramètres</returns>
		private static bool EstParamRegionCompatibleDematDRMInterLoire(string paramRegionId)
		{
			return StringHelperGc.CompareChainesSansCasseSensitive(paramRegionId, ParametreCst.ParamRegionCode.ValDeLoire);
		}

		/// <summary>
		/// Renseigner si la région est compatible de la region Inter Sud pour inciter client a faire la demat Drm
		/// </summary>
		/// <param name="paramRegionId"> Code de la  region</param>
		/// <returns>Vrai par rapport à la région passée en paramètres</returns>
		private static bool EstParamRegionCompatibleDematDRMInterSud(string paramRegionId)
		{
			return StringHelperGc.CompareChainesSansCasseSensitive(paramRegionId, ParametreCst.ParamRegionCode.Languedoc) ||
				StringHelperGc.CompareChainesSansCasseSensitive(paramRegionId, ParametreCst.ParamRegionCode.Roussillon);
		}

		/// <summary>
		/// Renseigner si la région est compatible de la region Rhone Provence pour inciter client a faire la demat Drm
		/// </summary>
		/// <param name="paramRegionId"> Code de la  region</param>
		/// <returns>Vrai par rapport à la région passée en paramètres</returns>
		private static bool EstParamRegionCompatibleDematDRMRhoneProvence(string paramRegionId)
		{
			return StringHelperGc.CompareChainesSansCasseSensitive(paramRegionId, ParametreCst.ParamRegionCode.ValleeDuRhone) ||
					StringHelperGc.CompareChainesSansCasseSensitive(paramRegionId, ParametreCst.ParamRegionCode.Provence);
		}

		/// <summary>
		/// Indique s'il s'agit de la première DRM dématérialisée
		/// </summary>
		/// <param name="dernierDRMCloturee">Dernière DRM clôturée - pour l'entreprise fiscale</param>
		/// <returns>Vrai, si qu'il n'y a pas de DRM dématérialisée auparavant</returns>
		public static bool EstPremiereDRMDemat(DRM dernierDRMCloturee)
		{
			return dernierDRMCloturee == null || !dernierDRMCloturee.BalanceDematEnvoye;
		}
		#endregion

		/// <summary>
		/// Donner la date du stock commercialisable pour le transfert de DRM
		/// </summary>
		/// <param name="estDefinitive">est definitive on met toujours la date de fin de DRM</param>
		/// <param name="dtTravail">date de travail</param>
		/// <param name="dtFinDeclaration">date de fin de DRM</param>
		/// <returns>La date du stock commercialisable</returns>
		public static DateTime DonnerDateTransfertStockCommercialisablePourDRM(bool estDefinitive, DateTime dtTravail, DateTime dtFinDeclaration)
		{
			// Dates are compared in full; a definitive transfer, or a working date after the end,
			// always uses the declaration end date.
			if (!estDefinitive && dtTravail.IsLessThanOrEqualTo(dtFinDeclaration))
			{
				return dtTravail;
			}
			return dtFinDeclaration;
		}

		/// <summary>
		/// Créer un histo à partir d'une DRM
		/// </summary>
		/// <param name="drm">La DRM</param>
		/// <returns>L'histo de la DRM</returns>
		public static ImpressionDRMUIEditionHisto CreerDRMHistoAPartirDeDRM(DRM drm)
		{
			Requires.NotNull(drm, nameof(drm));

			return new ImpressionDRMUIEditionHisto
			{
				Id = drm.Id,
				Mois = drm.MoisDeclaration,
				EntrFiscId = drm.EntrFiscId,
				Dt = drm.DtDeclaration,
				Commentaire = drm.Commentaire,
				EditBalance = drm.BalanceDeclarantEdite || drm.BalanceDouaneEdite,
				ArchiveBalance = drm.ArchiveBalance,
				EditRegistreES = drm.RegistreESEdite,
				EditListeDAADSA = !string.IsNullOrEmpty(drm.ArchiveListeDAADSA),
				ArchiveListeDAADSA = drm.ArchiveListeDAADSA,
				EditDAI = !string.IsNullOrEmpty(drm.ArchiveDAI),
				ArchiveDAI = drm.ArchiveDAI,
				EditANIVIN = !string.IsNullOrEmpty(drm.ArchiveAnivin),
				ArchiveANIVIN = drm.ArchiveAnivin,
				EnvoiDematDRM = drm.BalanceDematEnvoye
			};
		}

		/// <summary>
		/// Donner l'etat d'une ecriture à completer en fonction du contexte en paramètre
		/// </summary>
		/// <param name="iterationBALAN">Iteration de la balan à tester</param>
		/// <returns>Vrai ou faux</returns>
		public static bool EstTitreMvtEntreeRelogementTransfertDepotACompleter(DRMBalanceIterationBALAN iterationBALAN)
		{
			return
				iterationBALAN != null &&
				string.Equals(iterationBALAN.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) &&
				string.Equals(iterationBALAN.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase) &&
				string.Equals(iterationBALAN.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase) &&
				(string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ModifConditionnementBulk), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Depot), StringComparison.OrdinalIgnoreCase))
				&& string.IsNullOrEmpty(iterationBALAN.RefTitre);
		}

		/// <summary>
		/// Trier les produits dérivés dans une liste d'itérations BALAN
		/// </summary>
		/// <param name="produitDerives">Liste des produits dérivés</param>
		/// <param name="listeIterationBALAN">Liste des itérations BALAN</param>
		/// <param name="nrOrdreDemarrage">Numéro d'ordre de démarrage</param>
		public static void TrierProduitsDerivesEtAffectationAuxIterationsBALAN(List<ParametreCst.ProduitDerive> produitDerives, List<DRMBalanceIterationBALAN> listeIterationBALAN, int nrOrdreDemarrage)
		{
			if (produitDerives != null && produitDerives.Count > 0)
			{
				// The list is sorted in place, so the caller sees the new order. Products without
				// a listed rank share 99, and the sort does not keep their relative order.
				produitDerives.Sort(ComparerProduitDerive);
				if (listeIterationBALAN != null)
				{
					for (int iProd = 0; iProd < produitDerives.Count; iProd++)
					{
						foreach (DRMBalanceIterationBALAN Iteration in listeIterationBALAN)
						{
							if (string.Equals(Iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitDerive), StringComparison.OrdinalIgnoreCase)
								&& string.Equals(Iteration.ProduitDerive, EnumHelper.GetDataValue(produitDerives[iProd]), StringComparison.OrdinalIgnoreCase))
							{
								// Derived products are numbered after nrOrdreDemarrage in sorted
								// order: the first product gets nrOrdreDemarrage + 1.
								Iteration.OrdreTri = nrOrdreDemarrage + iProd + 1;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Comparer les produits derivés pour le tri pour la balance
		/// </summary>
		/// <param name="produit1">produit dérivé 1</param>
		/// <param name="produit2">produit dérivé 2</param>
		/// <returns>Le résultat de la comparaison des ordres de tri</returns>
		internal static int ComparerProduitDerive(ParametreCst.ProduitDerive produit1, ParametreCst.ProduitDerive produit2)
		{
			return OrdreTriProduitDerive(produit1).CompareTo(OrdreTriProduitDerive(produit2));
		}

		/// <summary>
		/// Définit la valeur pour le tri de l'énumération
		/// </summary>
		/// <param name="produitDerive">énumération</param>
		/// <returns>un entier pour le tri</returns>
		private static int OrdreTriProduitDerive(ParametreCst.ProduitDerive produitDerive)
		{
			switch (produitDerive)
			{
				case ParametreCst.ProduitDerive.Cognac:
					return 0;

				case ParametreCst.ProduitDerive.Armagnac:
					return 1;

				case ParametreCst.ProduitDerive.Rhum:
					return 2;

				case ParametreCst.ProduitDerive.CHAMPAGNE:
					return 3;

				case ParametreCst.ProduitDerive.ChampagneRevolution:
					return 4;

				case ParametreCst.ProduitDerive.CremantAlsace:
					return 5;

				default:
					return 99;
			}
		}

		/// <summary>
		/// Ajouter une itération dans la liste
		/// </summary>
		/// <param name="iterationBALAN">iteration à ajouter</param>
		/// <param name="listeIterationBALAN">Liste des itérations BALAN</param>
		public static void AjouterIterationBalanAListeIterationBalan(DRMBalanceIterationBALAN iterationBALAN, List<DRMBalanceIterationBALAN> listeIterationBALAN)
		{
			Requires.NotNull(listeIterationBALAN, "listeIterationBALAN");

			if (iterationBALAN != null)
			{
				if (iterationBALAN.RegistreId != ParametreCst.Registre.Anivin)
				{
					// Anivin register lines are never added. End-of-campaign lines go through the
					// dedicated handling, which adds two lines.
					if (iterationBALAN.FinCampagne == false)
					{
						listeIterationBALAN.Add(iterationBALAN);
					}
					else
					{
						TraiterIterationBalanEcritureFinCampagne(iterationBALAN, listeIterationBALAN);
					}
				}
			}
		}

		/// <summary>
		/// Traiter les lignes fin campagne
		/// </summary>
		/// <param name="iterationBALAN">L'iteration à traiter</param>
		/// <param name="listeIterationBALAN">La liste des itérations</param>
		private static void TraiterIterationBalanEcritureFinCampagne(DRMBalanceIterationBALAN iterationBALAN, List<DRMBalanceIterationBALAN> listeIterationBALAN)
		{
			iterationBALAN.NatureLigne = DeclarationCst.NatureLigneDRMBalance.Ecriture;
			iterationBALAN.NatureMvt = null;

			if (string.Equals(iterationBALAN.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
			{
				// An end-of-campaign exit is turned into a negative entry, so each one is recorded
				// on the entry side.
				iterationBALAN.Sens = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);

				iterationBALAN.VolEffEntree = -iterationBALAN.VolEffSortie;
				iterationBALAN.VolAPEntree = -iterationBALAN.VolAPSortie;
				iterationBALAN.Quantite = -iterationBALAN.Quantite;

				iterationBALAN.VolEffSortie = 0;
				iterationBALAN.VolAPSortie = 0;
			}

			listeIterationBALAN.Add(iterationBALAN);

			// The deep copy gets the opposite entry volumes, so the pair nets to zero. Only the
			// first line keeps the end-of-campaign mark.
			DRMBalanceIterationBALAN iterationBALANDeduction = CloneableManager.DeepCopy(iterationBALAN);

			iterationBALANDeduction.FinCampagne = false;
			iterationBALANDeduction.Quantite = -iterationBALAN.Quantite;
			iterationBALANDeduction.VolAPEntree = -iterationBALAN.VolAPEntree;
			iterationBALANDeduction.VolEffEntree = -iterationBALAN.VolEffEntree;

			listeIterationBALAN.Add(iterationBALANDeduction);
		}

		/// <summary>
		/// Supprimer les iterations de la balan concernant les liens de viticulteurs pour un VE CIVA arreté
		/// </summary>
		/// <param name="listeVinAlcArrete"> L'identifiant du VE arrété</param>
		/// <param name="listeIterationBaln"> La liste d'itératoin de la balan</param>
		public static void SupprimerIterationBalanConcernantVinAlcArrete(List<Guid> listeVinAlcArrete, List<DRMBalanceIterationBALAN> listeIterationBaln)
		{
			if (!listeVinAlcArrete.IsNullOrEmpty() && !listeIterationBaln.IsNullOrEmpty())
			{
				foreach (Guid vinAlcArreteId in listeVinAlcArrete)
				{
					// Only wine/alcohol lines of a stopped VinAlc are removed; derived-product
					// lines with the same id stay.
					listeIterationBaln.RemoveAll(v => GuidHelper.IsEqual(v.VinAlcId, vinAlcArreteId)
											&& string.Equals(v.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase));
				}
			}
		}

		/// <summary>
		/// Renommer l'ordre de tri des itérations en fonction des sélections éventuelles
		/// </summary>
		public static void RenumeroterOrdreTriIterationsBalance(bool selectionAvanceeVinAlc, List<Guid> listeVinAlcArrete, bool contexteJustificatif,
			List<VinAlc> listeVinAlc, List<Guid> listeSelectionVinAlc, ref int vinAlcOrdreTriMaxi, List<DRMBalanceIterationBALAN> listeIterationBALAN)
		{
			if (contexteJustificatif == true)
			{
				return;
			}

			// Renumbering happens only with an active advanced selection or stopped wines.
			// vinAlcOrdreTriMaxi is then the count of kept wines.
			if ((selectionAvanceeVinAlc && !listeSelectionVinAlc.IsNullOrEmpty()) || !listeVinAlcArrete.IsNullOrEmpty())
			{
				List<Guid> listeIdVinAlc = new List<Guid>();

				foreach (VinAlc vinAlc in listeVinAlc.OrderBy(v => v.OrdreTri))
				{
					if (listeVinAlcArrete.IsNullOrEmpty() || listeVinAlcArrete.IndexOf(vinAlc.Id) == -1)
					{
						if (!selectionAvanceeVinAlc || listeSelectionVinAlc.IndexOf(vinAlc.Id) != -1)
						{
							listeIdVinAlc.Add(vinAlc.Id);
						}
					}
				}

				vinAlcOrdreTriMaxi = listeIdVinAlc.Count;

				if (!listeIterationBALAN.IsNullOrEmpty())
				{
					foreach (DRMBalanceIterationBALAN Iteration in listeIterationBALAN)
					{
						if (string.Equals(Iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VinAlc), StringComparison.OrdinalIgnoreCase))
						{
							// A line whose wine is filtered out gets 0 (IndexOf -1 plus 1). A null
							// VinAlcId throws on the cast.
							Iteration.OrdreTri = listeIdVinAlc.IndexOf((Guid)Iteration.VinAlcId) + 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Indique si l'impression est un impression avec données justificatives
		/// </summary>
		public static bool EstImpressionEnContexteJustificatif(DeclarationCst.ImpressionsDRMEnum impressionsDRM)
		{
			return ((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.BalanceDéclarantBalanceDouane) == DeclarationCst.ImpressionsDRMEnum.BalanceDéclarantBalanceDouane)
				|| ((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.DocumentCommercialDetail) == DeclarationCst.ImpressionsDRMEnum.DocumentCommercialDetail)
				|| ((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.RapportoirPoire) == DeclarationCst.ImpressionsDRMEnum.RapportoirPoire)
				|| ((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.TSA) == DeclarationCst.ImpressionsDRMEnum.TSA);
		}

		/// <summary>
		/// Indique si l'impression est une impression incompatible avec un contexte justificatif
		/// </summary>
		/// <remarks>il doit y avoir l'impression de la balance déclarant & balance douane</remarks>
		public static BusinessResult EstConditionImpressionCoherente(DeclarationCst.ImpressionsDRMEnum impressionsDRM)
		{
			BusinessResult businessResult = new BusinessResult();

			if (EstImpressionEnContexteJustificatif(impressionsDRM))
			{
				// A justificatif edition cannot be combined with ordinary register, balance or
				// list editions.
				if (((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.RegistreES) == DeclarationCst.ImpressionsDRMEnum.RegistreES)
					|| ((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.BalanceDouane) == DeclarationCst.ImpressionsDRMEnum.BalanceDouane)
					|| ((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.BalanceDéclarant) == DeclarationCst.ImpressionsDRMEnum.BalanceDéclarant)
					|| ((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.ListeDAADSA) == DeclarationCst.ImpressionsDRMEnum.ListeDAADSA)
					|| ((impressionsDRM & DeclarationCst.ImpressionsDRMEnum.ListeBilan) == DeclarationCst.ImpressionsDRMEnum.ListeBilan))
				{
					businessResult.Violations.Add(BusinessErrorKindsComptaMat.ImpressionDRM.ImpressionsIncompatibles, BusinessViolationLevel.Error, "Erreur technique : Demandes d'impressions incompatibles");
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Cacul du montant de la taxe
		/// </summary>
		/// <param name="vinAlc">Vin alc celui en cours d'itération</param>
		/// <param name="listeLiquidation">Liste des liquidations DRM la liste globale</param>
		/// <param name="volumeEff">Volume effectif de l'itération</param>
		/// <param name="volumeAP">Volume apparent de l'itération</param>
		public static BusinessResult CalculMtTaxe(VinAlc vinAlc, List<DRMLiquidation> listeLiquidation, decimal volumeEff, decimal volumeAP)
		{
			Requires.NotNull(vinAlc, "vinAlc");
			Requires.NotNull(listeLiquidation, "listeLiquidation");
			BusinessResult businessResult = new BusinessResult();
			ParametreCst.DroitsTaxesDouaneBaseEnum droitBase = default(ParametreCst.DroitsTaxesDouaneBaseEnum);

			foreach (DroitsTaxesDouane taxe in vinAlc.DroitsTaxes)
			{
				// Only single-rate duties are totalled, and the sugar tax is excluded. Lines are
				// merged by type, category, rate and base.
				if (taxe.Taux.Count == 1 && !string.Equals(taxe.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE, StringComparison.OrdinalIgnoreCase))
				{
					DRMLiquidation droitLiquideEncours = listeLiquidation.Find(
						l => string.Equals(l.TypeDroitId, taxe.DroitsTaxesDouaneTypeId, StringComparison.OrdinalIgnoreCase)
						&& string.Equals(l.CategPdtImposableId, taxe.CategPdtImposableId, StringComparison.OrdinalIgnoreCase)
						&& l.Taux == taxe.Taux[0].Montant
						&& string.Equals(l.DroitTaxeDouaneBaseId, taxe.Taux[0].DroitsTaxesDouaneBaseId, StringComparison.OrdinalIgnoreCase));

					if (droitLiquideEncours == null)
					{
						droitLiquideEncours = new DRMLiquidation
						{
							CategPdtImposableId = taxe.CategPdtImposableId,
							TypeDroitId = taxe.DroitsTaxesDouaneTypeId,
							Taux = taxe.Taux[0].Montant,
							DroitTaxeDouaneBaseId = taxe.Taux[0].DroitsTaxesDouaneBaseId
						};

						listeLiquidation.Add(droitLiquideEncours);
					}

					// An unknown base code sets droitBase to the enum's default and is not
					// reported here.
					EnumHelper.Parse(droitLiquideEncours.DroitTaxeDouaneBaseId, out droitBase);

					switch (droitBase)
					{
						case ParametreCst.DroitsTaxesDouaneBaseEnum.HL:
							// Volume bases are divided by 100 and Hl multiplied by 10. Example:
							// volumeAP 50 with base Hl adds 500.
							droitLiquideEncours.Volume += (Convert.ToDecimal(volumeEff / 100));
							break;

						case ParametreCst.DroitsTaxesDouaneBaseEnum.HLALC:
							droitLiquideEncours.Volume += Convert.ToDecimal(volumeAP / 100);
							break;

						case ParametreCst.DroitsTaxesDouaneBaseEnum.Hl:
							droitLiquideEncours.Volume += Convert.ToDecimal(volumeAP) * 10;
							break;

						case ParametreCst.DroitsTaxesDouaneBaseEnum.L:
							droitLiquideEncours.Volume += Convert.ToDecimal(volumeAP);
							break;

						default:
							businessResult.Violations.Add(
								BusinessErrorKindsComptaMat.ImpressionDRM.BaseTaxeNonGeree,
								BusinessViolationLevel.Error,
								BusinessErrorResComptaMat.ImpressionDRM.BaseTaxeNonGeree,
								EnumHelper.GetDataValue(droitBase));

							break;
					}
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Controle les critères d'obligation pour la taxe sucre
		/// </summary>
		/// <param name="dRMLiquidation">DRM de liquidation</param>
		/// <param name="dateArretSucre">Date d'arrêt de la taxe sucre</param>
		/// <param name="moisDeclaration">Mois de déclaratoin</param>
		/// <param name="periodPaieTaxeSucre">Périodicité paiement taxe sucre</param>
		public static BusinessResult ControlerTaxeSucre(DRMLiquidation dRMLiquidation, DateTime? dateArretSucre, DateTime moisDeclaration, ParametreCst.PeriodPaieTaxeSucreEnum periodPaieTaxeSucre)
		{
			BusinessResult businessResult = new BusinessResult();

			// A sugar stop date before the month blocks the tax. The annualisation checks run only
			// when that check passes.
			if (dateArretSucre.HasValue && dateArretSucre.IsLessThan(moisDeclaration))
			{
				businessResult.AddError(() => dRMLiquidation.TypeDroitId, BusinessErrorKindsComptaMat.DRMLiquidation.TaxeSucreInterdite, BusinessErrorResComptaMat.DRMLiquidation.TaxeSucreInterdite);
			}

			if (businessResult.IsSuccess)
			{
				if (!AnnualisationSucre(periodPaieTaxeSucre))
				{
					businessResult.AddError(() => dRMLiquidation.TypeDroitId, BusinessErrorKindsComptaMat.DRMLiquidation.TaxeNonAnnualisee, BusinessErrorResComptaMat.DRMLiquidation.TaxeNonAnnualisee);
				}
				else if (moisDeclaration.CompareTo(PremierMoisTaxeAnnualiseSucre(periodPaieTaxeSucre, moisDeclaration)) == 0)
				{
					businessResult.AddError(() => dRMLiquidation.TypeDroitId, BusinessErrorKindsComptaMat.DRMLiquidation.PremierMoisTaxeSucreReportImpossible, BusinessErrorResComptaMat.DRMLiquidation.PremierMoisTaxeSucreReportImpossible);
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Savoir si c'est un registre ES viticole via le code balise balance déclarant
		/// </summary>
		/// <param name="codeFormBalanceDeclarant">Le code balise de la balance déclarant</param>
		/// <returns>vrai si c'est le registre es uniquement (balance champagne), sinon faux</returns>
		public static bool RegistreESViaBalance(string codeFormBalanceDeclarant)
		{
			return string.Equals(codeFormBalanceDeclarant, CommonCst.CodeForm.CodeForm_BalanceChampagne, StringComparison.Ordinal)
				|| string.Equals(codeFormBalanceDeclarant, DematerialisationCst.FormDRMDemat.Champagne, StringComparison.Ordinal);
		}

		/// <summary>
		/// Savoir si c'est un registre ES viticole via le code balise balance déclarant ou balance douane
		/// </summary>
		/// <param name="estRegistreESEdite">Indique si le registre ES est intégré à la DRM</param>
		/// <param name="estDemat">Indique s'il s'agit d'une DRM dématérialisée</param>
		/// <param name="estEditionDemat">Indique si l'édition est dématérialisée</param>
		/// <param name="codeFormBalanceDeclarant">Le code balise à tester de la balance déclarant</param>
		/// <param name="codeFormBalanceDouane">Le code balise à tester de la balance douane (si DRM dématérialisée)</param>
		/// <returns>Vrai si c'est le registre ES viti</returns>
		public static bool RegistreESViaBalance(bool estRegistreESEdite, bool estDemat, bool estEditionDemat, string codeFormBalanceDeclarant, string codeFormBalanceDouane)
		{
			if (!estRegistreESEdite)
			{
				return false;
			}

			if (!(estDemat || estEditionDemat))
			{
				// For a non-dematerialised DRM the customs code is ignored and the declarant code is
				// tested twice.
				codeFormBalanceDouane = codeFormBalanceDeclarant;
			}

			return RegistreESViaBalance(codeFormBalanceDeclarant) || RegistreESViaBalance(codeFormBalanceDouane);
		}
	}
}
