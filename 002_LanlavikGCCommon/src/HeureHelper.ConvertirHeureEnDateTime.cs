// Missing from the first commit, written from its callers (SynchroERPRules, ImportApportsRules, AnalyseService): an hour of
// the day as the DateTime the Heure members hold.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class HeureHelper
    {
        /// <summary>The hour of the day on a fixed date (no file shows that date; chosen: 1900-01-01, SQL Server's zero date).</summary>
        public static DateTime ConvertirHeureEnDateTime(TimeSpan heure)
        {
            return new DateTime(1900, 1, 1).Add(heure);
        }
    }
}
