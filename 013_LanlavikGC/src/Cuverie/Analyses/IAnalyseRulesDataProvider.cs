/*
 * Declares the data access that analysis rules use to fetch groupings of historical measurements
 * for a set of contents.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Analyses;

public interface IAnalyseRulesDataProvider
{
	/// <summary>
	/// The list comes back alongside an out BusinessResult, so callers need to check br as well as
	/// the list.
	/// </summary>
	List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesDernieresMesuresParContenuIds(IEnumerable<Guid> contenuIds, RegroupementMesureHistoriquesLookupFilter filtre, bool inclureContenusAscendantsSignificatifs, out BusinessResult br);
}
