// Stands in for the maker's UIControl.CreateDataLink with a link parameter: an element's property is true while the
// control's property (named as registered) equals the parameter, and setting it true sets the control's property to the
// parameter (a radio button per value of a step).
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows
{
    public partial class UIControl
    {
        protected void CreateDataLink(DependencyObject element, DependencyProperty property, string path, object parameter)
        {
            BindingOperations.SetBinding(element, property, new Binding(path)
            {
                Source = this,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = new EgaliteParametreConverter(),
                ConverterParameter = parameter
            });
        }

        private sealed class EgaliteParametreConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Equals(value, parameter);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Equals(value, true) ? parameter : Binding.DoNothing;
            }
        }
    }
}
