namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.GC.Common;

	/// <summary>
	/// Classe de règle pour la fiche information client fournisseur
	/// </summary>
	public static class FicheInfoClientFournisseurUIRules
	{
		/// <summary>
		/// Renvoi la liste des fiches info client stat CA HT
		/// </summary>
		/// <param name="listeFicheInfoClientStatCAHT">
		/// Liste des objets FicheInfoClientStatCAHT.
		/// </param>
		/// <returns>
		/// Liste des objets FicheInfoClientStatCAHT
		/// </returns>
		public static List<FicheInfoClientStatCAHT> VerificationListeFicheInfoClientStatCAHT(List<FicheInfoClientStatCAHT> listeFicheInfoClientStatCAHT)
		{
			Lanlavik.Requires.NotNull(listeFicheInfoClientStatCAHT, "listeFicheInfoClientStatCAHT");
			int compteur = listeFicheInfoClientStatCAHT.Count;
			// Sorting by Index comes before every branch, so First() below is the lowest Index.
			listeFicheInfoClientStatCAHT = listeFicheInfoClientStatCAHT.OrderBy(ficheInfoClientStatCAHT => ficheInfoClientStatCAHT.Index).ToList();
			if (compteur == 3)
			{
				return listeFicheInfoClientStatCAHT;
			}

			if (compteur < 3)
			{
				List<FicheInfoClientStatCAHT> listeFicheInfoClientStatCAHTCorrigee = new List<FicheInfoClientStatCAHT>();
				if (compteur == 0)
				{
					// With no data, the three years end at the working date's year, all with zero
					// sales.
					int anneeDerniereFacturation = Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail.Year;
					FicheInfoClientStatCAHT ficheInfoClientStatCAHT = DonnerFicheInfoClientStatCAHT(0, anneeDerniereFacturation - 2);
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHT);
					ficheInfoClientStatCAHT = DonnerFicheInfoClientStatCAHT(1, anneeDerniereFacturation - 1);
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHT);
					ficheInfoClientStatCAHT = DonnerFicheInfoClientStatCAHT(2, anneeDerniereFacturation);
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHT);
				}
				else if (compteur == 1)
				{
					// The one existing entry is taken as the latest year and moved to Index 2,
					// with two zero years added before it.
					FicheInfoClientStatCAHT ficheInfoClientStatCAHT = listeFicheInfoClientStatCAHT.First();
					int anneeDerniereFacturation = ficheInfoClientStatCAHT.Periode;
					ficheInfoClientStatCAHT.Index = 2;
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHT);
					var ficheInfoClientStatCAHTDeux = DonnerFicheInfoClientStatCAHT(0, anneeDerniereFacturation - 2);
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHTDeux);
					var ficheInfoClientStatCAHTUn = DonnerFicheInfoClientStatCAHT(1, anneeDerniereFacturation - 1);
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHTUn);
				}
				else if (compteur == 2)
				{
					// This takes the Periode of the lowest Index entry as the base year, so the
					// added zero year is one year earlier and gets Index 0.
					int anneeDerniereFacturation = listeFicheInfoClientStatCAHT.First().Periode;
					FicheInfoClientStatCAHT ficheInfoClientStatCAHT = DonnerFicheInfoClientStatCAHT(0, anneeDerniereFacturation - 1);
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHT);
					FicheInfoClientStatCAHT ficheInfoClientStatCAHTUn = listeFicheInfoClientStatCAHT.OrderBy(item => item.Index).FirstOrDefault();
					// The two real entries are renumbered 1 and 2, keeping their relative order.
					ficheInfoClientStatCAHTUn.Index = 1;
					FicheInfoClientStatCAHT ficheInfoClientStatCAHTDeux = listeFicheInfoClientStatCAHT.Last();
					ficheInfoClientStatCAHTDeux.Index = 2;
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHTUn);
					listeFicheInfoClientStatCAHTCorrigee.Add(ficheInfoClientStatCAHTDeux);
				}

				// Every branch gives Indexes 0, 1 and 2, so this sort puts the list in display
				// order.
				return listeFicheInfoClientStatCAHTCorrigee.OrderBy(ficheInfoClientStatCAHT => ficheInfoClientStatCAHT.Index).ToList();
			}

			// With more than three entries, only the three latest periods are kept, then they are
			// sorted again by Index.
			listeFicheInfoClientStatCAHT = listeFicheInfoClientStatCAHT.OrderByDescending(ficheInfoClientStatCAHT => ficheInfoClientStatCAHT.Periode).Take(3).ToList();

			return listeFicheInfoClientStatCAHT.OrderBy(ficheInfoClientStatCAHT => ficheInfoClientStatCAHT.Index).ToList();
		}

		/// <summary>
		/// Donner fiche info client stat CA H T.
		/// </summary>
		/// <param name="index">
		/// L'index.
		/// </param>
		/// <param name="anneeDerniereFacturation">
		/// L'année dernière facturation.
		/// </param>
		/// <returns>
		/// Un FicheInfoClientStatCAHT.
		/// </returns>
		private static FicheInfoClientStatCAHT DonnerFicheInfoClientStatCAHT(int index, int anneeDerniereFacturation)
		{
			// Padding years have zero sales and a two-digit period code, matching the fallback
			// used for chart labels.
			return new FicheInfoClientStatCAHT()
			{
				Index = index,
				Periode = anneeDerniereFacturation,
				CodePeriode = Convert.ToString(anneeDerniereFacturation % 100, System.Globalization.CultureInfo.InvariantCulture),
				ChiffreAffaire = 0
			};
		}

		/// <summary>
		/// Permet d'évaluer le pourcentage entre le chiffre d'affaires ht d'annéee précédente et celle courante
		/// </summary>
		/// <param name="chifreAffaireAnneePrecedente">
		/// Le chiffre d'affaire année précédente.
		/// </param>
		/// <param name="chifreAffaireAnneeCourante">
		/// Le chiffre d'affaire année courante.
		/// </param>
		/// <returns>
		/// Float contenant le pourcentage
		/// </returns>
		public static float CalculEvolutionCAHT(float chifreAffaireAnneePrecedente, float chifreAffaireAnneeCourante)
		{
			// When both years are zero the change counts as none, which also avoids dividing zero
			// by zero.
			if (chifreAffaireAnneePrecedente == 0 && chifreAffaireAnneeCourante == 0)
			{
				return 0;
			}

			if (chifreAffaireAnneePrecedente == 0)
			{
				// Growth from zero is shown as a flat 100% whatever the current amount.
				return 100;
			}

			// Dividing by the absolute value keeps the sign meaning up or down even when last year
			// was negative, e.g. -100 to 50 gives +150%.
			return (chifreAffaireAnneeCourante - chifreAffaireAnneePrecedente) / Math.Abs(chifreAffaireAnneePrecedente) * 100;
		}
	}
}
