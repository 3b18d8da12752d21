/*
 * WPF converter between a TimeSpan and its hh:mm text. Convert drops days and seconds, so
 * 1.02:05:30 shows as "02:05".
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.GRC.Lookup
{
    public class ShortTimeConverter : IValueConverter
    {
        #region IValueConverter Membres

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((TimeSpan)value).ToString(@"hh\:mm", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // TimeSpan.Parse accepts more than hh:mm and throws FormatException on text it cannot
            // read.
            return TimeSpan.Parse((string)value, culture);
        }

        #endregion
    }
}
