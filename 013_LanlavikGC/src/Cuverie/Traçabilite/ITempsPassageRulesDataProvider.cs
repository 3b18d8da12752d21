/*
 * Data access for traceability time-passage rules. It saves a content, loads content lists at a
 * date (singly or by identifiers), and loads interventions ordered by date.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;

namespace Lanlavik.GC.Cuverie.Traçabilite;

public interface ITempsPassageRulesDataProvider
{
	BusinessResult ModifierContenu(Contenu contenuAEnregistrer);

	BusinessResult<ContenuListe> DonnerContenuListe(Guid contenuId, DateTime dt);

	/// <summary>
	/// The enum argument selects which intervention details the load includes.
	/// </summary>
	BusinessResult<List<Intervention>> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum interventionInfosACharger);

	BusinessResult<List<ContenuListe>> ChargerListeContenuListeParContenuIds(List<Guid> contenuIds, DateTime dt);
}
