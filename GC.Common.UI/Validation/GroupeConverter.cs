using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.GC.Common.Validation
{
    /// <summary>
    /// Converter of a screen's group value (the till mail settings declare it as GroupeEmployeConverter among their resources;
    /// no binding of the first commit goes through it): the value is shown and taken back as it is.
    /// </summary>
    public class GroupeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
