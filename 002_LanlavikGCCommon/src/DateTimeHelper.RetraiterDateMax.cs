// Missing from the first commit, written from its callers (part 006 MvtStockGCDAL/StockContenantDAL, 014 ConnecteurDAL, 015
// ControleIntegriteModule, 013 InterventionRules): the upper bound of a period, which takes in the whole of its last day, and a
// date joined with a separate time of day.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class DateTimeHelper
    {
        /// <summary>The last instant of the date's day that SQL Server's datetime keeps (23:59:59.997).</summary>
        public static DateTime RetraiterDateMax(DateTime date)
        {
            return date.Date.AddDays(1).AddMilliseconds(-3);
        }

        /// <summary>The day of the date at the time of day of the hour; the date as it is without an hour.</summary>
        public static DateTime DonnerDateHeure(DateTime date, DateTime? heure)
        {
            return heure.HasValue ? date.Date.Add(heure.Value.TimeOfDay) : date;
        }
    }
}
