/*
 * Turns one split line of an analytical-criterion import into a CritereAnaImporte, wrapped in a
 * BusinessResult that carries every check's messages. CreerEntiteCritereAnaImporte first checks
 * the field count through ImportEntitesRules.VerifierLigne. It then hands the fields to
 * VerifierProprietesCritereAnaImporte, which validates each column in turn and merges all
 * outcomes. The caller supplies a list of codes to compare against, and this class only reads that
 * list. The entity is exposed as Value only when no blocking violation was found; otherwise a
 * line-level error is added.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
	public static class ImportCriteresAnalytiquesRules
	{
		/// <summary>
		/// Entry point for one line. The result collects the messages from both steps, so a
		/// rejected line still reports what each field check found.
		/// </summary>
		public static BusinessResult<CritereAnaImporte> CreerEntiteCritereAnaImporte(string[] ligneAImporter, List<string> codesCritereAnaImporte )
		{
			BusinessResult<CritereAnaImporte> resultatCreationEntiteCritereAnaImporte = new BusinessResult<CritereAnaImporte>();

			#region vérification du nombre de données dans le fichier
			BusinessResult<string[]> resultatVerifierLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportCritereAnalytique);
			resultatCreationEntiteCritereAnaImporte.Merge(resultatVerifierLigne);

			// A wrong field count stops here. The per-field checks read fixed positions and are
			// never reached, and Value stays unset.
			if (!resultatVerifierLigne.IsSuccess)
			{
				return resultatCreationEntiteCritereAnaImporte;
			}
			#endregion

			#region vérification des propriétés de l'entité
			BusinessResult<CritereAnaImporte> resultatVerificationCritereAnaImporte = VerifierProprietesCritereAnaImporte(resultatVerifierLigne.Value, codesCritereAnaImporte);
			resultatCreationEntiteCritereAnaImporte.Merge(resultatVerificationCritereAnaImporte);

			#region les proprietes sont valides
			// Only these two violation kinds block the line. Any other kinds merged from the field
			// checks are kept as messages, but the entity is still passed on. For example, a
			// duplicate code yields CodeIdentiqueMultiple, Value stays unset and ImportLigneErreur
			// is added below.
			if (!resultatVerificationCritereAnaImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) &&
				!resultatVerificationCritereAnaImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
			{
				resultatCreationEntiteCritereAnaImporte.Value = resultatVerificationCritereAnaImporte.Value;

			}
			#endregion

			#region les propriétés ne sont pas valides
			else
			{
				resultatCreationEntiteCritereAnaImporte.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur,
								BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
			}
			#endregion

			#endregion
			return resultatCreationEntiteCritereAnaImporte;
		}

		/// <summary>
		/// Reads positions 0 to 8 into Code, Libelle, UniteMesureLibelle, ValeurMin, ValeurMax,
		/// SeuilMin, SeuilMax, Delta and EstCalculable. It relies on the line having passed
		/// VerifierLigne with the expected count. Every field is checked and merged rather than
		/// stopping at the first failure, except for a duplicate code.
		/// </summary>
		private static BusinessResult<CritereAnaImporte> VerifierProprietesCritereAnaImporte(string[] champs, List<string> codesCritereAnaImporte)
		{
			BusinessResult<CritereAnaImporte> resultatVerificationToutesProprietes = new BusinessResult<CritereAnaImporte>();


			CritereAnaImporte critereAnaImporte = new CritereAnaImporte();

			BusinessResult<string> resultatVerificationCode = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_INTERNE_CV_TAILLE);
			// The code is stored even when its check failed; that check's messages are what keep
			// the entity from being used.
			critereAnaImporte.Code = resultatVerificationCode.Value;
			// The duplicate test runs only on a code that passed its own check, and it ignores
			// case: with "ph" in the list, an incoming "PH" is a duplicate. The early return skips
			// the remaining columns and the code's own messages, and leaves Value unset.
			if (!resultatVerificationCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
				&& codesCritereAnaImporte.Exists(x => string.Equals(x, critereAnaImporte.Code, StringComparison.OrdinalIgnoreCase)))
			{
				resultatVerificationToutesProprietes.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple,
						BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, critereAnaImporte.Code);
				return resultatVerificationToutesProprietes;
			}

			resultatVerificationToutesProprietes.Merge(resultatVerificationCode);

			BusinessResult<string> resultatVerificationLibelle = ImportEntitesRules.VerifierProprieteLibelle(
				champs[1],
				CommonCst.TailleDonnees.LIBELLE_TAILLE,
				ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"),
				true);
			critereAnaImporte.Libelle = resultatVerificationLibelle.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationLibelle);

			// The unit is validated as free text through the same label check, but with false as
			// the last argument where the label uses true.
			BusinessResult<string> resultatVerificationUniteMesureCode = ImportEntitesRules.VerifierProprieteLibelle(
				champs[2],
				CuverieCst.TailleDonnees.UNITE_UTILISATION_TAILLE,
				ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.UniteMesure"),
				false);
			critereAnaImporte.UniteMesureLibelle = resultatVerificationUniteMesureCode.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationUniteMesureCode);

			// Each numeric column yields a nullable double, which is stored whatever its check
			// reported; its messages are merged.
			BusinessResult<double?> resultatVerificationValeurMin = ImportEntitesRules.VerifierProprieteValeurDouble(champs[3],
				ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ValeurMin"));
			critereAnaImporte.ValeurMin = resultatVerificationValeurMin.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationValeurMin);

			BusinessResult<double?> resultatVerificationValeurMax = ImportEntitesRules.VerifierProprieteValeurDouble(champs[4],
				ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ValeurMax"));
			critereAnaImporte.ValeurMax = resultatVerificationValeurMax.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationValeurMax);

			BusinessResult<double?> resultatVerificationSeuilMin = ImportEntitesRules.VerifierProprieteValeurDouble(champs[5],
				ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.AlerteInfEgal"));
			critereAnaImporte.SeuilMin = resultatVerificationSeuilMin.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationSeuilMin);

			BusinessResult<double?> resultatVerificationSeuilMax = ImportEntitesRules.VerifierProprieteValeurDouble(champs[6],
				ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.AlerteSupEgal"));
			critereAnaImporte.SeuilMax = resultatVerificationSeuilMax.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationSeuilMax);			

			BusinessResult<double?> resultatVerificationDelta = ImportEntitesRules.VerifierProprieteValeurDouble(champs[7],
				ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.AlerteEcartMax"));
			critereAnaImporte.Delta = resultatVerificationDelta.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationDelta);

			// The calculable flag is converted directly, with no result object, so nothing about
			// this column is reported or can block the line.
			critereAnaImporte.EstCalculable = ImportEntitesRules.ConvertionTxtEnBooleen(champs[8]);				

			resultatVerificationToutesProprietes.Value = critereAnaImporte;			

			return resultatVerificationToutesProprietes;
		}

	}
}
