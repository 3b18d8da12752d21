// Stand-in for the maker's advanced filters (Lanlavik.Data.AdvancedFilter.Filter): the register of the types that saved
// filters may hold, so that their serialization knows them.
using System;
using System.Collections.Generic;

namespace Lanlavik.Data.AdvancedFilter
{
    public partial class Filter
    {
        private static readonly List<Type> typesConnus = new List<Type>();

        /// <summary>The types registered so far.</summary>
        public static IEnumerable<Type> KnownTypes
        {
            get { lock (typesConnus) { return typesConnus.ToArray(); } }
        }

        public static void RegisterKnownType(Type type)
        {
            lock (typesConnus)
            {
                if (!typesConnus.Contains(type))
                {
                    typesConnus.Add(type);
                }
            }
        }
    }
}
