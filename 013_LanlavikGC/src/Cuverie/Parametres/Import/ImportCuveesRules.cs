/*
 * Builds a CuveeImportee from one split line of a cuvée import. The entry point checks the field
 * count with ImportEntitesRules.VerifierLigne, then VerifierProprietesCuveeImportee validates the
 * code and the label. The code goes through the shared code check and a case-insensitive
 * comparison with the caller's list, while the label is checked inline. The entity is exposed only
 * when neither a field error nor a duplicate code was found.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.GC.Cuverie;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Parametres.Import;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
	public static class ImportCuveesRules
	{
		/// <summary>
		/// Stops early on a wrong field count. Otherwise it merges the field messages and either
		/// exposes the entity or adds ImportLigneErreur.
		/// </summary>
		public static BusinessResult<CuveeImportee> CreerEntiteCuveeImporte(string[] ligneAImporter, List<string> codesCuveesImportees )
		{
			BusinessResult<CuveeImportee> resultatCreationEntiteCuveeImporte = new BusinessResult<CuveeImportee>();

			#region vérification du nombre de données dans le fichier
			BusinessResult<string[]> resultatVerifierLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportCuvee);
			resultatCreationEntiteCuveeImporte.Merge(resultatVerifierLigne);

			if (!resultatVerifierLigne.IsSuccess)
			{
				return resultatCreationEntiteCuveeImporte;
			}
			#endregion

			#region vérification des propriétés de l'entité
			BusinessResult<CuveeImportee> resultatVerificationCuveeImportee = VerifierProprietesCuveeImportee(resultatVerifierLigne.Value, codesCuveesImportees);
			resultatCreationEntiteCuveeImporte.Merge(resultatVerificationCuveeImportee);

			#region les proprietes sont valides
			if (!resultatVerificationCuveeImportee.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
				&& !resultatVerificationCuveeImportee.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
			{
				resultatCreationEntiteCuveeImporte.Value = resultatVerificationCuveeImportee.Value;
			}			
			#endregion

			#region les propriétés ne sont pas valides
			else
			{
				resultatCreationEntiteCuveeImporte.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur,
								BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
			}
			#endregion

			#endregion
			return resultatCreationEntiteCuveeImporte;
		}

		/// <summary>
		/// Reads only positions 0 and 1, relying on the count check having passed. Apart from a
		/// duplicate code, Value is always set, even when the label was rejected, so a caller must
		/// look at the violations.
		/// </summary>
		public static BusinessResult<CuveeImportee> VerifierProprietesCuveeImportee(string[] champs, List<string> codesCuveesImportees )
		{
			BusinessResult<CuveeImportee> resultatVerificationToutesProprietes = new BusinessResult<CuveeImportee>();

			CuveeImportee cuveeImporte = new CuveeImportee();

			BusinessResult<string> resultatVerificationCode = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_CUVEE);
			cuveeImporte.Code= resultatVerificationCode.Value;			
			// A code that passed its own check but equals a listed code ignoring case, e.g. "C12"
			// against "c12", returns at once with no entity and without merging the code's own
			// messages.
			if (!resultatVerificationCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
				 && codesCuveesImportees.Exists(x => string.Equals(x, cuveeImporte.Code, StringComparison.OrdinalIgnoreCase)))
			{
				resultatVerificationToutesProprietes.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple,
						BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, cuveeImporte.Code);
				return resultatVerificationToutesProprietes;
			}
			resultatVerificationToutesProprietes.Merge(resultatVerificationCode);

			// Both label failures use the ProprieteObligatoireIncorrecte kind, so either one makes
			// the entry point reject the line.
			if (champs[1].IsNullOrEmptyWithTrim())
			{
				resultatVerificationToutesProprietes.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
								BusinessErrorResCommon.ErreursImport.ProprieteVide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"));
			}
			else if (champs[1].Length > 90)
			{
				// The length limit counts the untrimmed text: 90 characters are accepted and 91
				// are rejected, and a rejected label is quoted in the message.
				resultatVerificationToutesProprietes.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
								BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), champs[1]);				
			}
			else
			{
				// Only a valid label is stored, so a rejected one leaves Libelle null on the
				// returned entity.
				cuveeImporte.Libelle = champs[1];
			}
			
			resultatVerificationToutesProprietes.Value = cuveeImporte;
			return resultatVerificationToutesProprietes;
		}
	}
}
