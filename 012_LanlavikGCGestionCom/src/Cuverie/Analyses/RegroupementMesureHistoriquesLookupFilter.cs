// Missing from the first commit, written from its callers (part 013's Analyses rules, part 006's AnalyseDAL): the filter of a history-measures search (its criteria are written as the DAL that reads them comes in).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class RegroupementMesureHistoriquesLookupFilter
    {
    }
}
