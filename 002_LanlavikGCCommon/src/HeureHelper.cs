// Missing from the first commit: the GC's helper on hours of the day (only the member that the
// GestionCom rules call; partial so that other members written for other callers merge with it).
using System;

namespace Lanlavik.GC.Common
{
    public static partial class HeureHelper
    {
        /// <summary>True when the time span is an hour of a day (from 00:00 up to, not including, 24:00).</summary>
        public static bool ControlerHeureEnTimeSpan(TimeSpan heure)
        {
            return heure >= TimeSpan.Zero && heure < TimeSpan.FromDays(1);
        }
    }
}
