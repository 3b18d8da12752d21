/*
 * Tasting-criterion rules built on CritereMesureRules. Initialiser runs the common initialisation,
 * then sets the criterion type chosen by the caller and marks the criterion as calculable.
 * Controler adds nothing beyond the common checks. Uniqueness uses this class's own code and label
 * lookups, not the common ones, and writes into the caller's BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class CritereDegustationRules
	{
		public static void Initialiser(CritereMesure critereDegustationAInitialiser, TypeCritereMesureEnum typeCritere)
		{
			CritereMesureRules.Initialiser(critereDegustationAInitialiser);
			critereDegustationAInitialiser.TypeCritereMesureId = typeCritere;
			critereDegustationAInitialiser.EstCalculable = true;
		}

		public static void Controler(CritereMesure critereDegustationAControler, BusinessResult br)
		{
			CritereMesureRules.Controler(critereDegustationAControler, br);
		}

		public static void ControlerUniciteCodeEtLibelle(CritereMesure critereMesureAControler, IEnumerable<CritereMesure> listeCriteresMesures, BusinessResult br)
		{
			ControlerUniciteCode(critereMesureAControler, listeCriteresMesures, br);
			ControlerUniciteLibelle(critereMesureAControler, listeCriteresMesures, br);
		}

		public static void ControlerUniciteCode(CritereMesure critereMesureAControler, IEnumerable<CritereMesure> listeCriteresMesures, BusinessResult br)
		{
			// No Id is excluded, so a list that contains the criterion being checked reports it as
			// its own duplicate. The controlled Code must not be null, because Trim is called on
			// it.
			IEnumerable<CritereMesure> critereACode = listeCriteresMesures.Where(critereMesure => critereMesure.Code.Equals(critereMesureAControler.Code.Trim(), StringComparison.CurrentCultureIgnoreCase));
			// Any and First each re-run the deferred Where over the list. With several matches,
			// the message cites the type of the first match, through GetResourceString, followed
			// by the duplicated code.
			if (critereACode.Any())
			{
				br.EntitiesRef[critereMesureAControler].PropertiesRef["Code"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Job, BusinessErrorResCuverie.CriteresMesures.CritereCodeExisteDeja, critereACode.First().TypeCritereMesureId.GetResourceString(), critereMesureAControler.Code);
			}
		}

		public static void ControlerUniciteLibelle(CritereMesure critereMesureAControler, IEnumerable<CritereMesure> listeCriteresMesures, BusinessResult br)
		{
			// The same rule for Libelle: trimmed, compared without case under the current culture,
			// with no Id exclusion and no null guard.
			IEnumerable<CritereMesure> critereALibelle = listeCriteresMesures.Where(critereMesure => critereMesure.Libelle.Equals(critereMesureAControler.Libelle.Trim(), StringComparison.CurrentCultureIgnoreCase));
			if (critereALibelle.Any())
			{
				br.EntitiesRef[critereMesureAControler].PropertiesRef["Libelle"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Job, BusinessErrorResCuverie.CriteresMesures.CritereLibelleExisteDeja, critereALibelle.First().TypeCritereMesureId.GetResourceString(), critereMesureAControler.Libelle);
			}
		}

	}
}
