/*
 * Builds a CritereDegustationImporte from one split line of a tasting-criterion import, in two
 * steps. ImportEntitesRules.VerifierLigne checks the field count, then
 * VerifierProprietesCritereDegustationaImporte validates the code, the label and the family
 * column. ConvertirChampFamilleEnTypeCritere maps the family text to a TypeCritereMesureEnum and
 * reports failures as warnings of kinds that the entry point treats as blocking. The caller's list
 * of codes is only read, to reject a code already present regardless of case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.GC.Common.Import;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
	public static class ImportCriteresDegustationRules
	{
		/// <summary>
		/// Entry point for one line; messages from the count check and from the field checks are
		/// all merged into the returned result.
		/// </summary>
		public static BusinessResult<CritereDegustationImporte> CreerEntiteCritereDegustationImporte(string[] ligneAImporter, List<string> codesCriteresDegustationImportes)
		{
			BusinessResult<CritereDegustationImporte> resultatCreationEntiteCritereDegustationImporte = new BusinessResult<CritereDegustationImporte>();

			#region vérification du nombre de données dans le fichier
			BusinessResult<string[]> resultatVerifierLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportCritereDegustation);
			resultatCreationEntiteCritereDegustationImporte.Merge(resultatVerifierLigne);

			// A wrong field count returns at once with Value unset, before any fixed-position
			// field is read.
			if (!resultatVerifierLigne.IsSuccess)
			{
				return resultatCreationEntiteCritereDegustationImporte;
			}
			#endregion

			#region vérification des propriétés de l'entité
			BusinessResult<CritereDegustationImporte> resultatVerificationCritereDegustationImporte = VerifierProprietesCritereDegustationaImporte(resultatVerifierLigne.Value, codesCriteresDegustationImportes);
			resultatCreationEntiteCritereDegustationImporte.Merge(resultatVerificationCritereDegustationImporte);

			#region les proprietes sont valides

			// An unknown family is reported under ProprieteObligatoireNonExistante, which is also
			// tested here. It therefore stops the value from being set.
			if (!resultatVerificationCritereDegustationImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) &&
				!resultatVerificationCritereDegustationImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante) &&
				!resultatVerificationCritereDegustationImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
			{
				resultatCreationEntiteCritereDegustationImporte.Value = resultatVerificationCritereDegustationImporte.Value;

			}
			#endregion

			#region les propriétés ne sont pas valides
			else
			{
				// Any of the three blocking kinds leaves Value unset and adds one line-level error
				// on top of the field messages.
				resultatCreationEntiteCritereDegustationImporte.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur,
								BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
				
			}
			#endregion

			#endregion
			return resultatCreationEntiteCritereDegustationImporte;
		
		}

		/// <summary>
		/// Reads positions 0 to 2 only, relying on the count check having passed. Each later check
		/// is merged rather than stopping at the first failure.
		/// </summary>
		private static BusinessResult<CritereDegustationImporte> VerifierProprietesCritereDegustationaImporte(string[] champs, List<string> codesCriteresDegustationImportes)
		{
			BusinessResult<CritereDegustationImporte> resultatVerificationToutesProprietes = new BusinessResult<CritereDegustationImporte>();
			
			CritereDegustationImporte critereDegustationImporte = new CritereDegustationImporte();

			BusinessResult<string> resultatVerificationCode = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_INTERNE_CV_TAILLE);
			critereDegustationImporte.Code = resultatVerificationCode.Value;
			// A code that passed its own check but matches a listed code, ignoring case, returns
			// at once with CodeIdentiqueMultiple and no entity. For example, with "ACID" in the
			// list an incoming "acid" is rejected, and the label and family are then not checked
			// at all.
			if (!resultatVerificationCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
				 && codesCriteresDegustationImportes.Exists(x => string.Equals(x, critereDegustationImporte.Code, StringComparison.OrdinalIgnoreCase)))
			{
				resultatVerificationToutesProprietes.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple,
						BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, critereDegustationImporte.Code);
				return resultatVerificationToutesProprietes;
			}
			resultatVerificationToutesProprietes.Merge(resultatVerificationCode);

			BusinessResult<string> resultatVerificationLibelle = ImportEntitesRules.VerifierProprieteLibelle(
				champs[1],
				CommonCst.TailleDonnees.LIBELLE_TAILLE,
				ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"),
				true);
			critereDegustationImporte.Libelle = resultatVerificationLibelle.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationLibelle);

			// The raw family text is kept on the entity before conversion, because the converter
			// reads it from there.
			critereDegustationImporte.FamilleCritere = champs[2];
			BusinessResult<TypeCritereMesureEnum> resultatVerificationTypeCritereMesureId = ConvertirChampFamilleEnTypeCritere(critereDegustationImporte);
			// On a failed conversion the enum's default value is stored here. The entity is still
			// not passed on, because the converter's warning kind is one of the blocking kinds.
			critereDegustationImporte.TypeCritereMesureId = resultatVerificationTypeCritereMesureId.Value;
			resultatVerificationToutesProprietes.Merge(resultatVerificationTypeCritereMesureId);
			resultatVerificationToutesProprietes.Value = critereDegustationImporte;

			return resultatVerificationToutesProprietes;
		}


		/// <summary>
		/// Reads FamilleCritere and NumeroLigne from the given entity and returns the matching type
		/// without setting it; the caller assigns Value. Both failure paths add warnings, not
		/// errors, and leave Value at the enum's default.
		/// </summary>
		public static BusinessResult<TypeCritereMesureEnum> ConvertirChampFamilleEnTypeCritere( CritereDegustationImporte critereAModifier)
		{
			BusinessResult<TypeCritereMesureEnum> resutatConversionChampFamilleEnTypeCritere = new BusinessResult<TypeCritereMesureEnum>();

			// Null, empty or whitespace-only text is reported under ProprieteObligatoireIncorrecte
			// with the empty-property message, separately from the unknown-value case below.
			if (string.IsNullOrWhiteSpace(critereAModifier.FamilleCritere))
			{
				resutatConversionChampFamilleEnTypeCritere.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFamille"), critereAModifier.NumeroLigne);
				return resutatConversionChampFamilleEnTypeCritere;
			}
			// Upper-casing with the invariant culture makes the match case-insensitive and
			// independent of the user's locale: "Nez", "nez" and "NEZ" all give CriteresOlfactifs.
			// Surrounding spaces are not trimmed, so " NEZ" falls to the default branch.
			switch (critereAModifier.FamilleCritere.ToUpper(CultureInfo.InvariantCulture))
			{
				case "OEIL":
					resutatConversionChampFamilleEnTypeCritere.Value = TypeCritereMesureEnum.CriteresVisuels;
					break;
				case "BOUCHE":
					resutatConversionChampFamilleEnTypeCritere.Value = TypeCritereMesureEnum.CriteresGustatifs;
					break;
				case "NEZ":
					resutatConversionChampFamilleEnTypeCritere.Value = TypeCritereMesureEnum.CriteresOlfactifs;
					break;
				default:
					// Any other text, such as "NASAL", is reported under
					// ProprieteObligatoireNonExistante together with the rejected value.
					resutatConversionChampFamilleEnTypeCritere.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFamille"), critereAModifier.FamilleCritere, critereAModifier.NumeroLigne);
					break;
			}
			return resutatConversionChampFamilleEnTypeCritere;
		}
	}
}
