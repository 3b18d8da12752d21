using System;

namespace Lanlavik.GC.Common
{
    public static partial class DateTimeHelper
    {
        /// <summary>True when both dates fall in the same month of the same year.</summary>
        public static bool EstMemeMois(DateTime premiere, DateTime seconde)
        {
            return premiere.Year == seconde.Year && premiere.Month == seconde.Month;
        }
    }
}
