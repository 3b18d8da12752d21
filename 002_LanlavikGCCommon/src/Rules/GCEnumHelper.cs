using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public static partial class GCEnumHelper
    {
        /// <summary>
        /// Les valeurs de données des drapeaux simples (un seul bit) levés dans valeur, dans l'ordre
        /// de l'énumération.
        /// </summary>
        public static IEnumerable<string> GetFlagedDataValues<T>(T valeur) where T : struct
        {
            var bits = Convert.ToInt64(valeur);
            return Enum.GetValues(typeof(T)).Cast<T>()
                .Where(drapeau =>
                {
                    var bit = Convert.ToInt64(drapeau);
                    return bit != 0 && (bit & (bit - 1)) == 0 && (bits & bit) == bit;
                })
                .Select(drapeau => EnumHelper.GetDataValue(drapeau))
                .ToList();
        }
    }
}
