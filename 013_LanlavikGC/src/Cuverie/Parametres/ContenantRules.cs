/*
 * Validates and prepares containers through the IContenant interface, so the same checks serve
 * every type that implements it; CuveRules reuses them for Cuve. Controler returns nothing and
 * writes each violation into a caller-supplied BusinessResult, keyed by entity and property name,
 * so several rule classes can add to one result. Initialiser sets a new Id and turns on both usage
 * flags. GenererCodeContenant builds a code string from a prefix, a packaging code and a date.
 */
using System;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class ContenantRules
	{
		/// <summary>
		/// Controle l'objet contenant par rapport aux regles de gestion.
		/// </summary> 
		/// <param name="contenantAControler">un objet contenant</param> 
		public static void Controler(IContenant contenantAControler, BusinessResult br)
		{
			if (StringHelper.IsNullOrEmpty(contenantAControler.Code))
			{
				// Property names are literal strings here, so renaming a property on IContenant
				// does not update these keys.
				br.EntitiesRef[contenantAControler].PropertiesRef["Code"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.Contenants.CodeObligatoire);
			}

			if (GuidHelper.IsNullOrEmpty(contenantAControler.EntrepriseId))
			{
				br.EntitiesRef[contenantAControler].PropertiesRef["EntrepriseId"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.ErreursCommunesCV.EntrepriseObligatoire);
			}

			if (GuidHelper.IsNullOrEmpty(contenantAControler.LieuId))
			{
				br.EntitiesRef[contenantAControler].PropertiesRef["LieuId"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.ErreursCommunesCV.LieuObligatoire);
			}
			// Zero and negative capacity give different error kinds: 0 is reported as not filled
			// in, and a value below 0 as a sign error. Any positive value passes.
			if (contenantAControler.Capacite == 0)
			{
				br.EntitiesRef[contenantAControler].PropertiesRef["Capacite"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.Contenants.CapaciteObligatoire);
			}
			else if (contenantAControler.Capacite < 0)
			{
				br.EntitiesRef[contenantAControler].PropertiesRef["Capacite"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif, BusinessViolationLevel.Job, BusinessErrorResCuverie.Contenants.CapaciteDoitEtrePositive);
			}

			// DtPremUti counts as missing both when null and when it holds DateTime.MinValue, the
			// default of an unset DateTime.
			if (contenantAControler.DtPremUti == null || contenantAControler.DtPremUti == DateTime.MinValue)
			{
				br.EntitiesRef[contenantAControler].PropertiesRef["DtPremUti"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.Contenants.DatePremUtiObligatoire);
			}
			// The reform-date rule runs only when a real first-use date exists, so a missing
			// DtPremUti yields one error, not two. A DtReforme equal to DtPremUti is rejected as
			// well as an earlier one.
			if (contenantAControler.DtPremUti != null && contenantAControler.DtPremUti > DateTime.MinValue && contenantAControler.DtReforme != null && contenantAControler.DtReforme <= contenantAControler.DtPremUti)
			{
				br.EntitiesRef[contenantAControler].PropertiesRef["DtReforme"].Violations.Add(BusinessErrorKindsCuverie.Contenants.DateReformeSuperieureDatePremUti, BusinessViolationLevel.Job, BusinessErrorResCuverie.Contenants.DateReformeDoitEtreSuperieureADatePremUti);
			}
		}

		public static void Initialiser(IContenant contenantAInitialiser)
		{
			// Stockage and Vinification both start as true and stay that way until a caller
			// changes them.
			contenantAInitialiser.Id = Guid.NewGuid();
			contenantAInitialiser.Stockage = true;
			contenantAInitialiser.Vinification = true;
		}
		/// <summary>
		/// Génère le code d'un contenant
		/// </summary>
		/// <returns>Code du contenant</returns>
		public static string GenererCodeContenant(Conditionnement condi, DateTime dtMiseBt, string prefixe)
		{
			StringBuilder code = new StringBuilder();
			code.Append(prefixe);
			// A null Conditionnement adds nothing, so the code is then just the prefix followed by
			// the date digits.
			code.Append((condi != null) ? condi.Code : string.Empty);
			// Substring(2) keeps the last two digits of a four-digit year, so 2024 becomes "24".
			code.Append(dtMiseBt.Year.ToString().Substring(2));
			// Month and day are padded to two digits. Example: prefix "C", packaging code "B75",
			// year 2024, month 6 and day 3 give "CB75240603".
			code.Append((dtMiseBt.Month < 10) ? "0" + dtMiseBt.Month.ToString() : dtMiseBt.Month.ToString());
			code.Append((dtMiseBt.Day < 10) ? "0" + dtMiseBt.Day.ToString() : dtMiseBt.Day.ToString());
			return code.ToString();
		}
	}
}
