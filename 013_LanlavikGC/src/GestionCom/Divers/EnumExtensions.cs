/*
 * Decomposes flag-style enum values with a bitwise test: GetAllSelectedItems yields each declared
 * member whose bits are all set in the value, IsMultiValuesSelected counts those members, and
 * Contains checks one requested member the same way.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using Lanlavik.GC.ComptaMat.Entities;

    public static class EnumExtensions
    {
        public static IEnumerable<T> GetAllSelectedItems<T>(this T value)
        {
            int valueAsInt = Convert.ToInt32(value, CultureInfo.InvariantCulture);

            foreach (T item in Enum.GetValues(typeof(T)))
            {
                int itemAsInt = Convert.ToInt32(item, CultureInfo.InvariantCulture);

                // With value 5, members 1 and 4 pass and 2 fails; a zero-valued member always
                // passes, so it also counts in IsMultiValuesSelected.
                if (itemAsInt == (valueAsInt & itemAsInt))
                {
                    yield return item;
                }
            }
        }


        public static bool IsMultiValuesSelected<T>(this T value)
        {
            IEnumerable<T> selectedItems = GetAllSelectedItems(value);
            return selectedItems.Count() > 1;
        }

        public static bool Contains<T>(this Enum value, T request)
        {
            int valueAsInt = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            int requestAsInt = Convert.ToInt32(request, CultureInfo.InvariantCulture);

            if (requestAsInt == (valueAsInt & requestAsInt))
            {
                return true;
            }
            return false;
        }
    }
}
