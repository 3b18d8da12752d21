/*
 * Turns data reader columns into invariant-culture strings for archive rows. A null or DBNull
 * column becomes an empty string, except in the boolean reader, which gives null.
 */
namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    using System;
    using System.Data;
    using System.Globalization;

    internal static class DataReaderExtensions
    {
        /// <summary>
        /// Shared null test: the typed getter runs only when the column holds a value; otherwise
        /// defaultValue is returned, which is null unless a value is given.
        /// </summary>
        private static T? GetNullableValue<T>(this IDataReader reader, int i, Func<IDataReader, int, T> getFunc, T? defaultValue = null) where T : struct
        {
            return reader[i] == null || reader[i] == DBNull.Value ? defaultValue : getFunc(reader, i);
        }

        internal static string GetNullableStringValue(this IDataReader reader, int i)
        {
            return reader[i] == null || reader[i] == DBNull.Value ? string.Empty : reader.GetString(i);
        }

        internal static string GetNullableDateTimeStringValue(this IDataReader reader, int i, IFormatProvider formatProvider)
        {
            var val = reader.GetNullableValue(i, (pReader, pI) => pReader.GetDateTime(pI));
            return val == null ? string.Empty : val.Value.ToString("yyyyMMdd HH:mm:ss", formatProvider);
        }

        internal static string GetNullableDateStringValue(this IDataReader reader, int i, IFormatProvider formatProvider)
        {
            // Unlike the DateTime reader, this converts the raw column with the current culture,
            // so a text column is parsed that way. Only the day part is written, as eight digits:
            // year, month, day.
            var val = reader.GetNullableValue(i, (pReader, pI) => Convert.ToDateTime(pReader[pI], CultureInfo.CurrentCulture));
            return val == null ? string.Empty : val.Value.ToString("yyyyMMdd", formatProvider);
        }

        internal static string GetNullableInt32StringValue(this IDataReader reader, int i, IFormatProvider formatProvider)
        {
            var val = reader.GetNullableValue(i, (pReader, pI) => pReader.GetInt32(pI));
            return val == null ? string.Empty : val.Value.ToString(formatProvider);
        }

        internal static string GetNullableFloatStringValue(this IDataReader reader, int i, IFormatProvider formatProvider)
        {
            var val = reader.GetNullableValue(i, (pReader, pI) => pReader.GetDouble(pI));
            // Fixed four decimals with rounding: 2.5 gives "2.5000" and 1.23456 gives "1.2346".
            return val == null ? string.Empty : val.Value.ToString("0.0000", formatProvider);
        }

        internal static string GetNullableDecimalStringValue(this IDataReader reader, int i, IFormatProvider formatProvider)
        {
            var val = reader.GetNullableValue(i, (pReader, pI) => pReader.GetDecimal(pI));
            // No format string, so the decimal keeps its own scale; for example, 12.50 stays
            // "12.50".
            return val == null ? string.Empty : val.Value.ToString(formatProvider);
        }

        internal static string GetNullableGuidStringValue(this IDataReader reader, int i)
        {
            var val = reader.GetNullableValue(i, (pReader, pI) => pReader.GetGuid(pI));
            // Default Guid format: 36 characters with hyphens, which matches the width of 36 that
            // the row formatters pad to.
            return val == null ? string.Empty : val.Value.ToString();
        }

        internal static string GetNullableBoolStringValue(this IDataReader reader, int i, IFormatProvider formatProvider)
        {
            var val = reader.GetNullableValue(i, (pReader, pI) => pReader.GetBoolean(pI));
            // Returns null, not an empty string, when the column is empty, so the row formatters
            // leave that cell null. A value gives "True" or "False".
            return val == null ? (string)null : val.Value.ToString(formatProvider);
        }
    }
}
