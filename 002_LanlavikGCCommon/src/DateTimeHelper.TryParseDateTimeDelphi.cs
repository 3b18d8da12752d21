// Missing from the first commit: the reading of a date saved by the former (Delphi) application, which the
// migration of the client-work filters calls (partial, with DateTimeHelper.cs).
using System;
using System.Globalization;

namespace Lanlavik.GC.Common
{
    public static partial class DateTimeHelper
    {
        /// <summary>
        /// Reads valeur as a Delphi date: empty means no date (true, null); a number is a Delphi TDateTime (days since
        /// 30/12/1899, the OLE automation date); otherwise a French-format date. False when it is none of these.
        /// </summary>
        public static bool TryParseDateTimeDelphi(string valeur, out DateTime? date)
        {
            date = null;
            if (string.IsNullOrWhiteSpace(valeur))
            {
                return true;
            }
            double jours;
            DateTime lue;
            if (double.TryParse(valeur, NumberStyles.Float, CultureInfo.InvariantCulture, out jours))
            {
                date = DateTime.FromOADate(jours);
                return true;
            }
            if (DateTime.TryParse(valeur, CultureInfo.GetCultureInfo("fr-FR"), DateTimeStyles.None, out lue))
            {
                date = lue;
                return true;
            }
            return false;
        }
    }
}
