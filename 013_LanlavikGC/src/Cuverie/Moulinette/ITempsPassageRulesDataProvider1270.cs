/*
 * Data access contract that saves a content, loads content lists as of a given date (one at a time
 * or for a list of identifiers), and loads interventions ordered by date.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Moulinette;

public interface ITempsPassageRulesDataProvider1270
{
	BusinessResult ModifierContenu(Contenu1270 contenuAEnregistrer);

	BusinessResult<ContenuListe1270> DonnerContenuListe(Guid contenuId, DateTime dt);

	BusinessResult<List<Intervention1270>> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum1270 interventionInfosACharger);

	BusinessResult<List<ContenuListe1270>> ChargerListeContenuListeParContenuIds(List<Guid> contenuIds, DateTime dt);
}
