// Stand-in for the maker's framework (namespace Lanlavik): list helpers that the stock and product rules call
// (comparing two lists, comparing Guids in LINQ joins).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik
{
    public static partial class ListHelper
    {
        /// <summary>True when both lists hold the same items, as many times each, in any order (two nulls are equal).</summary>
        public static bool Compare<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }
            List<T> rest = second.ToList();
            foreach (T item in first)
            {
                if (!rest.Remove(item))
                {
                    return false;
                }
            }
            return rest.Count == 0;
        }

        /// <summary>True when both lists hold the same items in the same order (two nulls are equal).</summary>
        public static bool IsListEqual<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }
            return first.SequenceEqual(second);
        }
    }

    public partial class GuidEqualityComparer : IEqualityComparer<Guid>
    {
        public bool Equals(Guid x, Guid y)
        {
            return x == y;
        }

        public int GetHashCode(Guid obj)
        {
            return obj.GetHashCode();
        }
    }
}
