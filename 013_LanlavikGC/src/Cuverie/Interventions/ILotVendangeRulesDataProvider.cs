/*
 * Contract used by lot rules to list the Encepagement entries of one parcel, with the outcome
 * reported in br.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Interventions;

public interface ILotVendangeRulesDataProvider
{
	IEnumerable<Encepagement> DonnerListeEncepagementsParParcelleId(Guid parcelleId, out BusinessResult br);
}
