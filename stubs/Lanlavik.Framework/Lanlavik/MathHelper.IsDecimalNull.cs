// Stand-in for the maker's framework (namespace Lanlavik): the rounding helpers that part 014's stock computation and
// document history call, and the test of a decimal that is zero at a given number of significant decimals.
using System;

namespace Lanlavik
{
    public static partial class MathHelper
    {
        /// <summary>True when the value rounds to zero at that many decimals (0.0000004 at 6 decimals is zero).</summary>
        public static bool IsDecimalNull(decimal valeur, int nbDecimales)
        {
            return System.Math.Round(valeur, nbDecimales, MidpointRounding.AwayFromZero) == 0m;
        }

        /// <summary>Rounds a quantity to two decimals, halves away from zero, as ArrondirDecimal does.</summary>
        public static double ArrondirDouble(double valeur)
        {
            return System.Math.Round(valeur, 2, MidpointRounding.AwayFromZero); // no file shows this value; chosen
        }

        /// <summary>Rounds to the fourth decimal, halves away from zero.</summary>
        public static double ArrondirDoubleQuatriemeDecimale(double valeur)
        {
            return System.Math.Round(valeur, 4, MidpointRounding.AwayFromZero);
        }
    }
}
