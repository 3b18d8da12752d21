using System;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Conversions of nullable values into the wrappers exchanged with the native managers,
    /// which keep the absence of a value visible (EstNull) instead of a default value.
    /// </summary>
    public static partial class InteropHelper
    {
        public static Guid RenvoyerGuidEmptySiNull(Guid? valeur)
        {
            return valeur ?? Guid.Empty;
        }

        public static double RenvoyerZeroSiNull(double? valeur)
        {
            return valeur ?? 0d;
        }

        public static DoubleInteropNullable ConvertirDoubleNullableVersDoubleInteropNullable(double? valeur)
        {
            return new DoubleInteropNullable { EstNull = !valeur.HasValue, Valeur = valeur ?? 0d };
        }

        public static DecimalInteropNullable ConvertirDecimalNullableVersDecimalInteropNullable(decimal? valeur)
        {
            return new DecimalInteropNullable { EstNull = !valeur.HasValue, Valeur = valeur ?? 0m };
        }

        public static IntegerInteropNullable ConvertirIntegerNullableVersIntegerInteropNullable(int? valeur)
        {
            return new IntegerInteropNullable { EstNull = !valeur.HasValue, Valeur = valeur ?? 0 };
        }

        public static DateTimeInteropNullable ConvertirDateTimeNullableVersDateTimeInteropNullable(DateTime? valeur)
        {
            return new DateTimeInteropNullable { EstNull = !valeur.HasValue, DateValeur = valeur ?? DateTime.MinValue };
        }
    }
}
