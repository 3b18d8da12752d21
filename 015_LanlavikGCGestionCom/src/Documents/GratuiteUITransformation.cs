/*
 * Converts lists between Gratuite entities and their GratuiteUI screen form, and extracts their
 * Ids. Each method rejects a null list through Requires.NotNull and returns a new list in input
 * order; an empty input gives an empty list. The UI form keeps the original Gratuite, whose Id is
 * reused for modified entries.
 */
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Entities;
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Méthode de transformation pour convertir un GratuiteUI en Gratuite et inversement.
	/// </summary>
	public static class GratuiteUITransformation
	{
		public static List<Gratuite> GratuiteUIVersGratuite(List<GratuiteUI> listeGratuiteUI, bool modifie)
		{
			Requires.NotNull(listeGratuiteUI, "listeGratuiteUI");
			List<Gratuite> retourListe = new List<Gratuite>();
			foreach (GratuiteUI gratuiteUI in listeGratuiteUI)
			{
				Gratuite gratuite = new Gratuite();
				// Code and Libelle are both trimmed, so each must be non-null.
				gratuite.Code = gratuiteUI.Code.Trim();
				gratuite.Libelle = gratuiteUI.Libelle.Trim();
				// With modifie, the Id comes from the wrapped Gratuite, which must then be set.
				// Otherwise every entry gets a new Guid and is treated as a new record.
				if (modifie)
					gratuite.Id = gratuiteUI.Gratuite.Id;
				else
					gratuite.Id = Guid.NewGuid();

				retourListe.Add(gratuite);
			}
			return retourListe;
		}
		public static List<GratuiteUI> GratuiteVersGratuiteUI(List<Gratuite> listeGratuite)
		{
			Requires.NotNull(listeGratuite, "listeGratuite");
			List<GratuiteUI> retourListe = new List<GratuiteUI>();
			foreach (Gratuite gratuite in listeGratuite)
			{
				GratuiteUI gratuiteUI = new GratuiteUI();
				gratuiteUI.Code = gratuite.Code.Trim();
				// Libelle is not trimmed in this direction; only Code is.
				gratuiteUI.Libelle = gratuite.Libelle;
				gratuiteUI.Gratuite = gratuite;

				retourListe.Add(gratuiteUI);
			}
			return retourListe;
		}

		public static List<Guid> GratuiteUIVersListeId(List<GratuiteUI> listeGratuiteUI)
        {
            Requires.NotNull(listeGratuiteUI, "listeGratuiteUI");
            List<Guid> retourListe = new List<Guid>();
            foreach (GratuiteUI gratuiteUI in listeGratuiteUI)
            {
                // Every entry must carry its Gratuite, or reading its Id fails.
                retourListe.Add(gratuiteUI.Gratuite.Id);
            }
	        return retourListe;
	    }
	}
}
