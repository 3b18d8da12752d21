// Stand-in for the maker's framework (namespace Lanlavik): the decimal helpers that the document
// transformation calls to round amounts and to drop their useless trailing zeros.
using System;

namespace Lanlavik
{
    public static partial class MathHelper
    {
        /// <summary>Rounds an amount to two decimals, halves away from zero.</summary>
        public static decimal ArrondirDecimal(decimal valeur)
        {
            return System.Math.Round(valeur, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>The same value without trailing zeros in its scale (1.500 gives 1.5).</summary>
        public static decimal RetirerZerosInutilesDecimal(decimal valeur)
        {
            return valeur / 1.000000000000000000000000000000000m;
        }
    }
}
