// Missing from the first commit, written from its caller (part 014 RegistreCaveDAL): whether a stored code is the code of
// an enum member (its EnumValueDescription data value).
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>True when the text equals the member's stored code under the comparison given.</summary>
        public static bool EstEgaleAValeurEnum<T>(string valeur, T valeurEnum, StringComparison comparaison) where T : struct
        {
            return string.Equals(valeur, EnumHelper.GetDataValue(valeurEnum), comparaison);
        }
    }
}
