// Missing from the first commit, written from its callers (015's bottling view MisesBtView): a time of day held in
// minutes since midnight, read back as a time on the reference day of ConvertirHeureEnDateTime, and the current time.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class HeureHelper
    {
        /// <summary>The current time (date and time of day).</summary>
        public static DateTime DonnerHeureCourante()
        {
            return DateTime.Now;
        }

        /// <summary>The minutes since midnight of a time (seconds dropped).</summary>
        public static int ConvertirDateTimeEnMinutes(DateTime heure)
        {
            return heure.Hour * 60 + heure.Minute;
        }

        /// <summary>A time of day given in minutes since midnight.</summary>
        public static DateTime ConvertirMinutesEnDateTime(this int minutes)
        {
            return ConvertirMinutesEnDateTime((double)minutes);
        }

        /// <summary>True when the minutes are a time of day (0 to 23:59).</summary>
        public static bool ControlerHeureEnMinutes(this int minutes)
        {
            return minutes >= 0 && minutes < 24 * 60;
        }
    }
}
