// GC's own helper (Lanlavik GC client), the rest of StringFormatHelperGC: a decimal number as the stock and Italian-export
// screens show it, with at most (or, zeros kept, exactly) the given number of decimals.
using System;
using System.Globalization;

namespace Lanlavik.GC.Common
{
    public static partial class StringFormatHelperGC
    {
        /// <summary>The number with at most nbDecimales decimals, its trailing zeros dropped.</summary>
        public static string FormatNombreDecimal(double valeur, int nbDecimales, IFormatProvider culture)
        {
            return valeur.ToString("#,0." + new string('#', Math.Max(nbDecimales, 0)), culture);
        }

        /// <summary>The number with exactly nbDecimales decimals, its non-significant zeros kept.</summary>
        public static string FormatNombreDecimalAvecZeroNonSignificatif(decimal valeur, int nbDecimales, IFormatProvider culture)
        {
            return valeur.ToString("N" + Math.Max(nbDecimales, 0).ToString(CultureInfo.InvariantCulture), culture);
        }
    }
}
