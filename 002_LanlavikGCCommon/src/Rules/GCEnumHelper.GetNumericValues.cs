using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public static partial class GCEnumHelper
    {
        /// <summary>Les valeurs numériques (codes stockés) de toutes les valeurs de l'énumération, dans son ordre.</summary>
        public static IEnumerable<int> GetNumericValues<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Select(valeur => EnumHelper.GetNumericValue(valeur)).ToList();
        }
    }
}
