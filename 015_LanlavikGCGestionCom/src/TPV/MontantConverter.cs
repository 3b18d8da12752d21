/*
 * Formats a bound amount with exactly two decimals in the binding's culture, so 12.5 shows as
 * 12,50 under a comma-decimal culture; edited values go back unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class MontantConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Format(culture, "{0:0.00}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}
