namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.Graphe;

	/// <summary>
	/// Classe de tranformations des objets nécessaire aux données de la fiche information client fournisseur
	/// </summary>
	public static class FicheInfoClientFournisseurUITransformation
	{
		/// <summary>
		/// Liste des fiche info client stat CA HT vers description deux axes Y.
		/// </summary>
		/// <param name="listeFicheInfoClientStatCAHT">
		/// Liste de fiche info client stat CA HT.
		/// </param>
		/// <param name="devise">
		/// Devise.
		/// </param>
		/// <returns>
		/// Un axe ordonnee pour data AxeOrdonneeDateValeurNumerique
		/// </returns>
		internal static AxeOrdonneeDateValeurNumerique ListeFicheInfoClientStatCAHTVersDescriptionDeuxAxesY(List<FicheInfoClientStatCAHT> listeFicheInfoClientStatCAHT, string devise)
		{
			// The list is first normalised to exactly three entries sorted by Index, because the
			// axis builder reads entries 0, 1 and 2 directly.
			return ListeFicheInfoClientStatCAHTVersAxeOrdonneeDateValeurNumerique(FicheInfoClientFournisseurUIRules.VerificationListeFicheInfoClientStatCAHT(listeFicheInfoClientStatCAHT), devise);
		}

		/// <summary>
		/// Convertit une liste de FicheInfoClientStatCAHT en Axe Ordonnée Date Valeur Numerique.
		/// </summary>
		/// <param name="listeFicheInfoClientStatCAHT">
		/// La liste de fiche info client stat CA HT.
		/// </param>
		/// <param name="devise">
		/// La devise.
		/// </param>
		/// <returns>
		/// Un AxeOrdonneeDateValeurNumerique.
		/// </returns>
		private static AxeOrdonneeDateValeurNumerique ListeFicheInfoClientStatCAHTVersAxeOrdonneeDateValeurNumerique(List<FicheInfoClientStatCAHT> listeFicheInfoClientStatCAHT, string devise)
		{
			AxeOrdonneeDateValeurNumerique AxeOrdonneeDateValeurNumerique = new AxeOrdonneeDateValeurNumerique();
			AxeOrdonneeDateValeurNumerique.Visible = true;
			AxeOrdonneeDateValeurNumerique.TitreAxe = ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.CAHT") + " (" + devise + ")";
			AxeOrdonneeDateValeurNumerique.ValeurMin = 0;
			// Max throws on an empty list, so this relies on the three-entry list from the rules
			// class.
			AxeOrdonneeDateValeurNumerique.ValeurMax = (double)listeFicheInfoClientStatCAHT.Max(item => item.ChiffreAffaire);
			SerieDonneesDateValeurNumerique SerieDonneesDateValeurNumerique;
			// Below 50 the axis is fixed at 0 to 100, so small or all-zero amounts still get a
			// usable scale.
			if (AxeOrdonneeDateValeurNumerique.ValeurMax < 50)
			{
				AxeOrdonneeDateValeurNumerique.ValeurMax = 100;
			}
			else
			{
				// Keeps one leading digit and rounds up at each step, then adds one unit of that
				// magnitude. Example: 1234 becomes 124, 13, 2 with multiplier 1000, so the maximum
				// is 3000.
				int chiffreEntier = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, AxeOrdonneeDateValeurNumerique.ValeurMax.Value, 0);
				int multiplicateur = 1;
				while (chiffreEntier > 10)
				{
					multiplicateur *= 10;
					chiffreEntier = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, chiffreEntier / 10d, 0);
				}

				AxeOrdonneeDateValeurNumerique.ValeurMax = multiplicateur * (chiffreEntier + 1);
			}

			// Four equal steps from zero, e.g. 3000 gives ticks every 750.
			AxeOrdonneeDateValeurNumerique.Intervalle = (AxeOrdonneeDateValeurNumerique.ValeurMax - AxeOrdonneeDateValeurNumerique.ValeurMin) / 4;
			SerieDonneesDateValeurNumerique = new SerieDonneesDateValeurNumerique();

			foreach (FicheInfoClientStatCAHT ficheInfoClientStatCAHTItem in listeFicheInfoClientStatCAHT)
			{
				DonneeDateValeurNumerique donneeDateValeurNumeriqueItem = new DonneeDateValeurNumerique();
				donneeDateValeurNumeriqueItem.Index = ficheInfoClientStatCAHTItem.Index;
				donneeDateValeurNumeriqueItem.Periode = ficheInfoClientStatCAHTItem.Periode;
				donneeDateValeurNumeriqueItem.ValeurNumerique = ficheInfoClientStatCAHTItem.ChiffreAffaire;
				// This text is temporary; CreerLibelleInfoBulle overwrites it for the three
				// entries below.
				donneeDateValeurNumeriqueItem.Texte = donneeDateValeurNumeriqueItem.Periode + ", \n" + Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Nearest, donneeDateValeurNumeriqueItem.ValeurNumerique, 2);
				if (!Lanlavik.StringHelper.IsNullOrEmpty(ficheInfoClientStatCAHTItem.CodePeriode))
				{
					donneeDateValeurNumeriqueItem.CodePeriode = ficheInfoClientStatCAHTItem.CodePeriode;
				}
				else
				{
					// Without a period code, the last two digits of the year are used, e.g. 2023
					// gives "23".
					donneeDateValeurNumeriqueItem.CodePeriode = Convert.ToString(ficheInfoClientStatCAHTItem.Periode % 100, CultureInfo.InvariantCulture);
				}

				SerieDonneesDateValeurNumerique.Donnees.Add(donneeDateValeurNumeriqueItem);
			}

			// Permet de donner le bon ordre à la légende
			CreerLibelleInfoBulle(listeFicheInfoClientStatCAHT[0].EvolutionCA, SerieDonneesDateValeurNumerique.Donnees[0], devise);
			// Indexes 0 to 2 assume exactly three data points; a different count fails or leaves
			// entries unlabelled.
			CreerLibelleInfoBulle(listeFicheInfoClientStatCAHT[1].EvolutionCA, SerieDonneesDateValeurNumerique.Donnees[1], devise);
			CreerLibelleInfoBulle(listeFicheInfoClientStatCAHT[2].EvolutionCA, SerieDonneesDateValeurNumerique.Donnees[2], devise);
			// Indexes are reversed after the tooltips are built so the legend lists the most
			// recent year first.
			SerieDonneesDateValeurNumerique.Donnees[0].Index = 3;
			SerieDonneesDateValeurNumerique.Donnees[1].Index = 2;
			SerieDonneesDateValeurNumerique.Donnees[2].Index = 1;

			AxeOrdonneeDateValeurNumerique.SerieDonnees = SerieDonneesDateValeurNumerique;

			return AxeOrdonneeDateValeurNumerique;
		}

		/// <summary>
		/// Crée le libelle info bulle.
		/// </summary>
		/// <param name="evolutionCA">
		/// Le ev CA.
		/// </param>
		/// <param name="donnee">
		/// La donnee.
		/// </param>
		/// <param name="devise">
		/// La devise.
		/// </param>
		private static void CreerLibelleInfoBulle(float evolutionCA, DonneeDateValeurNumerique donnee, string devise)
		{
			string signeEvolutionCA = string.Empty;
			// Zero and positive changes get an explicit "+"; negative values already carry their
			// sign.
			if (evolutionCA >= 0)
			{
				signeEvolutionCA = "+";
			}

			// Uses the current culture, so the decimal separator follows the user's settings.
			donnee.Texte = string.Format(CultureInfo.CurrentCulture, "{0}: {1}{2}%\n{3}{4} {5}", donnee.Periode, signeEvolutionCA, Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Nearest, evolutionCA, 2), Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Nearest, donnee.ValeurNumerique, 2), devise, ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.HT"));
		}
	}
}
