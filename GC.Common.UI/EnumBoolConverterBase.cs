using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Binds one flag of a [Flags] enum value to a check box: the converter parameter names the flag.
    /// Convert keeps the bound value (ValeurCourante) and tells whether the flag is set; ConvertBack
    /// adds or removes the flag (AddValue / RemoveValue of the derived converter) and gives the new value.
    /// </summary>
    public abstract class EnumBoolConverterBase<TEnum> : IValueConverter where TEnum : struct
    {
        /// <summary>The enum value being edited.</summary>
        public TEnum ValeurCourante { get; set; }

        public abstract TEnum AddValue(TEnum valeursAAjouter);

        public abstract TEnum RemoveValue(TEnum valeursASupprimer);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ValeurCourante = (TEnum)value;
            var flag = DonnerValeurParametre(parameter);
            return ((Enum)(object)ValeurCourante).HasFlag((Enum)(object)flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var flag = DonnerValeurParametre(parameter);
            return true.Equals(value) ? AddValue(flag) : RemoveValue(flag);
        }

        private static TEnum DonnerValeurParametre(object parameter)
        {
            return parameter is TEnum ? (TEnum)parameter : (TEnum)Enum.Parse(typeof(TEnum), parameter.ToString());
        }
    }
}
