/*
 * Holds stateless rules for customs duties and taxes. It checks required fields and appends
 * violations to a caller's BusinessResult, trims a duty's dated rate list to the one in force, and
 * looks up the amount in force at a date. It also maps brewery types to taxable product category
 * codes and back. The volume selection classifies each duty by converting its category id through
 * DonnerTypeBrasseriePourCodeCategPdtImposable.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Parametre
{
	public static class DroitsTaxesDouaneRules
	{
		public static void ValiderEntiteDroitsTaxesDouane(DroitsTaxesDouane droitTaxeAControler, BusinessResult gestionErreurs)
		{
			Requires.NotNull(droitTaxeAControler, "droitTaxeAControler");
			Requires.NotNull(gestionErreurs, "gestionErreurs");

			// The two checks run independently, so a duty missing both ids gets two Error
			// violations, each filed under the entity and the property it concerns.
			if (string.IsNullOrEmpty(droitTaxeAControler.DroitsTaxesDouaneTypeId))
			{
				gestionErreurs.EntitiesRef[droitTaxeAControler].PropertiesRef["DroitsTaxesDouaneTypeId"].Violations.Add(
					BusinessErrorKindsComptaMat.DroitTaxeDouaneType.DroitTaxeDouaneTypeObligatoire, BusinessViolationLevel.Error,
					BusinessErrorResComptaMat.DroitTaxeDouaneType.DroitTaxeDouaneTypeObligatoire);
			}

			if (string.IsNullOrEmpty(droitTaxeAControler.CategPdtImposableId))
			{
				gestionErreurs.EntitiesRef[droitTaxeAControler].PropertiesRef["CategPdtImposableId"].Violations.Add(
					BusinessErrorKindsComptaMat.CategPdtImposable.CategPdtImposableObligatoire, BusinessViolationLevel.Error,
					BusinessErrorResComptaMat.CategPdtImposable.CategPdtImposableObligatoire);
			}
		}

		public static void PurgerTauxObsolete(DroitsTaxesDouane droitTaxe, DateTime dt)
		{
			Requires.NotNull(droitTaxe, "droitTaxe");

			// Stays null when the duty's own Dt is earlier than dt, or when no rate is dated on or
			// before dt; the removal loop then keeps only rates that GuidHelper.IsEqual matches
			// against null.
			Guid? idTauxAConserver = null;

			if (!(droitTaxe.Dt.HasValue && (DateTime.Compare(droitTaxe.Dt.Value, dt) < 0)))
			{
				DateTime dtMax = DateHelper.SqlMinValue;

				foreach (DroitsTaxesDouaneTaux taux in droitTaxe.Taux)
				{
					// Keeps the latest rate dated on or before dt. The strict greater-than keeps
					// the first of several rates sharing that date and ignores rates dated at
					// SqlMinValue. Example: rates at d1 < d2 < d3 with d2 <= dt < d3 keep only the
					// d2 rate.
					if ((DateTime.Compare(taux.Dt, dt) <= 0)
						&& (DateTime.Compare(taux.Dt, dtMax) > 0))
					{
						idTauxAConserver = taux.Id;
						dtMax = taux.Dt;
					}
				}
			}

			// i advances only when nothing is removed, because RemoveAt shifts the next rate into
			// index i.
			for (int i = 0; i < droitTaxe.Taux.Count; )
			{
				if (!GuidHelper.IsEqual(droitTaxe.Taux[i].Id, idTauxAConserver))
				{
					droitTaxe.Taux.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
		}

		public static string DonnerCodeCategPdtImposablePourTypeBrasserie(TypeBrasserie typeBrasserie)
		{
			string retour = string.Empty;
			// TypeBrasserie values other than the two listed, such as Aucun, give an empty string.
			switch (typeBrasserie)
			{
				case TypeBrasserie.PlusGrandeQue28004:
					retour = ParametreCst.CategPdtImposableCode.Bieresup28;
					break;
				case TypeBrasserie.PetitesOuMoyennes:
					retour = ParametreCst.CategPdtImposableCode.BierePetitesBrasseries;
					break;
				default:
					break;
			}
			return retour;
		}

		public static TypeBrasserie DonnerTypeBrasseriePourCodeCategPdtImposable(string codeCategPdtImposable)
		{
			TypeBrasserie retour = TypeBrasserie.Aucun;
			// Inverse of the method above, ignoring case; a code matching neither constant gives
			// Aucun.
			if (string.Equals(codeCategPdtImposable, ParametreCst.CategPdtImposableCode.Bieresup28, StringComparison.OrdinalIgnoreCase))
			{
				retour = TypeBrasserie.PlusGrandeQue28004;
			}
			else if (string.Equals(codeCategPdtImposable, ParametreCst.CategPdtImposableCode.BierePetitesBrasseries, StringComparison.OrdinalIgnoreCase))
			{
				retour = TypeBrasserie.PetitesOuMoyennes;
			}
			return retour;
		}

		public static bool EstCategoriePdtImposableLieeTypeBrasserie(string codeCategoriePdtImposable)
		{
			return StringHelperGc.CompareChainesSansCasseSensitive(codeCategoriePdtImposable, ParametreCst.CategPdtImposableCode.Bieresup28)
				|| StringHelperGc.CompareChainesSansCasseSensitive(codeCategoriePdtImposable, ParametreCst.CategPdtImposableCode.BierePetitesBrasseries);
		}

		public static decimal DonnerMontantDroitTaxesDouanePourDate(DroitsTaxesDouane droit, DateTime date)
		{
			decimal montant = 0;
			Requires.NotNull(droit, "droit");
			// Rates are walked in ascending Dt order and the loop stops at the first one later
			// than date, so the last rate on or before date wins; with no such rate the result
			// stays 0. Example: 5 from d1 and 7 from d2, with d1 <= date < d2, gives 5.
			foreach (DroitsTaxesDouaneTaux taux in droit.Taux.OrderBy(t => t.Dt))
			{
				if (DateHelper.IsLessThanOrEqualTo(taux.Dt, date, DateComparisonType.Date))
				{
					montant = taux.Montant;
				}
				else
				{
					break;
				}
			}
			return montant;
		}

		public static DroitsTaxesDouane DonnerDroitsTaxesDouaneAvecLePlusGrandVolume(IEnumerable<DroitsTaxesDouane> listeDroitsTaxesDouane)
		{
			// Prefers the first duty whose category maps to small or medium breweries and falls
			// back to the first mapped to large breweries. It returns null when neither appears,
			// and the sequence may be enumerated twice.
			DroitsTaxesDouane droits = listeDroitsTaxesDouane.Where(d => DonnerTypeBrasseriePourCodeCategPdtImposable(d.CategPdtImposableId) == TypeBrasserie.PetitesOuMoyennes).FirstOrDefault();
			if (droits == null)
			{
				droits = listeDroitsTaxesDouane.Where(d => DonnerTypeBrasseriePourCodeCategPdtImposable(d.CategPdtImposableId) == TypeBrasserie.PlusGrandeQue28004).FirstOrDefault();
			}
			return droits;
		}
	}

}
