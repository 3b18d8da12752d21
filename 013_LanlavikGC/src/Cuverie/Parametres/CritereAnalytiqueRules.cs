/*
 * Adapts the shared CritereMesureRules to analytic measurement criteria: each method first
 * delegates to the common rule and then adds what is specific. Initialiser runs the common
 * initialisation before forcing the type to Analytique and EstCalculable to true, so these two
 * values override whatever the common step set. Controler appends its range checks to the same
 * BusinessResult after the common checks. The uniqueness check runs the common code and label
 * checks in turn.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class CritereAnalytiqueRules
	{
		/// <summary>
		/// Initialisation d'une critère analytique
		/// </summary>
		/// <param name="critereAnalytiqueAInitialiser">Critère analytique a initialiser</param>
		public static void Initialiser(CritereMesure critereAnalytiqueAInitialiser)
		{
			CritereMesureRules.Initialiser(critereAnalytiqueAInitialiser);
			critereAnalytiqueAInitialiser.TypeCritereMesureId = TypeCritereMesureEnum.Analytique;
			critereAnalytiqueAInitialiser.EstCalculable = true;
		}

		/// <summary>
		/// Controle l'objet critère analytique par rapport aux regles de gestion.
		/// </summary>
		/// <param name="critereAnalytiqueAControler">un objet critère analytique</param>
		public static void Controler(CritereMesure critereAnalytiqueAControler, BusinessResult br)
		{
			CritereMesureRules.Controler(critereAnalytiqueAControler, br);
			// Min and max are compared only when both are set. Equality is rejected here
			// (ValeurMin 5 with ValeurMax 5 fails), while the threshold check below accepts it.
			// The violation is attached to ValeurMin.
			if (critereAnalytiqueAControler.ValeurMin != null && critereAnalytiqueAControler.ValeurMax != null && critereAnalytiqueAControler.ValeurMin >= critereAnalytiqueAControler.ValeurMax)
			{
				br.EntitiesRef[critereAnalytiqueAControler].PropertiesRef["ValeurMin"].Violations.Add(BusinessErrorKindsCuverie.CriteresMesures.ValeurMinInferieureValeurMax, BusinessViolationLevel.Job, BusinessErrorResCuverie.CriteresMesures.ValeurMinInferieureValeurMax);
			}
			// Only a SeuilMin strictly greater than SeuilMax fails, so SeuilMin 3 with SeuilMax 3
			// passes. A null on either side skips the check.
			if (critereAnalytiqueAControler.SeuilMin != null && critereAnalytiqueAControler.SeuilMax != null && critereAnalytiqueAControler.SeuilMin > critereAnalytiqueAControler.SeuilMax)
			{
				br.EntitiesRef[critereAnalytiqueAControler].PropertiesRef["SeuilMin"].Violations.Add(BusinessErrorKindsCuverie.CriteresMesures.SeuilMinInferieurSeuilMax, BusinessViolationLevel.Job, BusinessErrorResCuverie.CriteresMesures.SeuilMinInferieurSeuilMax);
			}
			// A null Delta is allowed and 0.0 passes. Any negative value, such as -0.5, is
			// flagged.
			if (critereAnalytiqueAControler.Delta != null && critereAnalytiqueAControler.Delta < 0.0)
			{
				br.EntitiesRef[critereAnalytiqueAControler].PropertiesRef["Delta"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif, BusinessViolationLevel.Job, BusinessErrorResCuverie.CriteresMesures.DeltaPositif);
			}
		}

		public static void ControlerUniciteCodeEtLibelle(CritereMesure critereMesureAControler, IEnumerable<CritereMesure> listeCriteresMesures, BusinessResult br)
		{
			CritereMesureRules.ControlerUniciteCode(critereMesureAControler, listeCriteresMesures, br);
			CritereMesureRules.ControlerUniciteLibelle(critereMesureAControler, listeCriteresMesures, br);
		}

	}
}
