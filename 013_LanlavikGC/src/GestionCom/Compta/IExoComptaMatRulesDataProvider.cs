/*
 * Data access for material accounting exercise rules. It loads the exercise in force at a date for
 * a company code, a billing entity, a fiscal entity, and a depot's company link.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Compta;

/// <summary>
/// Delegate for a check that takes exercise start and end dates and a billing entity, and returns a
/// boolean inside a BusinessResult.
/// </summary>
public delegate BusinessResult<bool> Existe(DateTime dtDebutExercice, DateTime dtFinExercice, Guid entrepriseFacturanteId);

public interface IExoComptaMatRulesDataProvider
{
	BusinessResult<ExoComptaMat> DonnerExerciceComptaMatADate(string codeSociete, DateTime dateExercice);

	BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid entrepriseFacturanteId);

	BusinessResult<EntrFisc> DonnerEntrFisc(Guid entrFiscId);

	BusinessResult<DepotSociete> DonnerDepotSociete(Guid entrepriseFacturanteId, Guid depotId);
}
