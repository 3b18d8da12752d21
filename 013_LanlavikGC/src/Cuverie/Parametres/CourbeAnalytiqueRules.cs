using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>
	/// Rules for analysis curves.
	/// </summary>
	public static class CourbeAnalytiqueRules
	{
		/// <summary>
		/// Initialisation d'une courbe analytique
		/// </summary>
		/// <param name="courbeAnalytiqueAInitialiser">Courbe analytique a initialiser</param>
		public static void Initialiser(CourbeAnalytique courbeAnalytiqueAInitialiser)
		{
			// Both bounds start at 0. Since the check rejects min >= max, a newly initialised
			// curve fails Controler until the maximum is raised.
			courbeAnalytiqueAInitialiser.ValeurMin = 0.0;
			courbeAnalytiqueAInitialiser.ValeurMax = 0.0;
		}

		/// <summary>
		/// Controle l'objet courbe analytique par rapport aux regles de gestion.
		/// </summary>
		/// <param name="courbeAnalytiqueAControler">un objet courbe analytique</param>
		public static void Controler(CourbeAnalytique courbeAnalytiqueAControler, BusinessResult br)
		{
			// The bounds must be strictly ordered, so equal values are rejected. The error is
			// attached to ValeurMax.
			if (courbeAnalytiqueAControler.ValeurMin >= courbeAnalytiqueAControler.ValeurMax)
			{
				br.EntitiesRef[courbeAnalytiqueAControler].PropertiesRef["ValeurMax"].Violations.Add(BusinessErrorKindsCuverie.CourbesAnalytiques.ValeurMinInferieurValeurMax, BusinessViolationLevel.Job, BusinessErrorResCuverie.CourbeAnalytique.ValeurMinInferieurValeurMax);
			}
		}
	}
}
