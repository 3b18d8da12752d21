// Missing from the first commit: the member of the GC's date helper that the till's monthly closing calls to list the
// months it closes (partial, with DateTimeHelper.cs).
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    public static partial class DateTimeHelper
    {
        /// <summary>The first day of each month from the month of debut to the month of fin, both included, in order
        /// (none when fin's month comes before debut's).</summary>
        public static IEnumerable<DateTime> DonnerListeMoisAnnee(DateTime debut, DateTime fin)
        {
            var mois = new DateTime(debut.Year, debut.Month, 1);
            var dernier = new DateTime(fin.Year, fin.Month, 1);
            while (mois <= dernier)
            {
                yield return mois;
                mois = mois.AddMonths(1);
            }
        }
    }
}
