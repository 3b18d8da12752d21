// Stand-in for the maker's framework (Lanlavik.Data): the ref form of EnumHelper.Parse some callers use. It finds
// the value by its numeric code (an int) or its data value (anything else, as text); on no match result keeps its value.
using System;
using System.Globalization;

namespace Lanlavik.Data
{
    public static partial class EnumHelper
    {
        public static bool Parse<T>(object dataValue, ref T result)
        {
            T valeur;
            bool trouve = dataValue is int
                ? Parse((int)dataValue, out valeur)
                : Parse(Convert.ToString(dataValue, CultureInfo.InvariantCulture), out valeur);
            if (trouve)
            {
                result = valeur;
            }

            return trouve;
        }
    }
}
