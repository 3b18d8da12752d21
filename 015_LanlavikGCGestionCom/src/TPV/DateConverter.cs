/*
 * Turns a bound nullable date into its short date text for display and hands edited values back
 * unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class DateConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value fails this type test, so it and values of any other type fall through
            // to an empty string. The text follows the current thread culture, not the culture
            // argument.
            if (value is DateTime?)
            {
                if ((value as DateTime?).HasValue == true)
                {
                    return (value as DateTime?).Value.ToShortDateString();
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}
