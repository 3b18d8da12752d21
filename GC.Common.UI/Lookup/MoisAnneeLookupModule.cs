// Missing from the first commit, written from its callers (part 015's till monthly closing and Z-till printout): the
// lookup of a month between two dates (its filter, MoisAnneeFilter, is part 002's).
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common.Lookup
{
    /// <summary>The months (their first day) from the filter's DateDebut to its DateFin, both included.</summary>
    public class MoisAnneeLookupModule : UIValueLookupModule<MoisAnneeLookupModule, DateTime, MoisAnneeFilter>
    {
        protected override IEnumerable<DateTime> LoadValues()
        {
            MoisAnneeFilter filtre = Params.Entity;
            return DateTimeHelper.DonnerListeMoisAnnee(filtre.DateDebut, filtre.DateFin);
        }
    }
}
