// Stands in for the framework's list paging (Lanlavik.ListHelper.Paginate) and the extension form of
// EnumHelper.Parse with ref (Lanlavik.Data; in a class of its own, as EnumHelper holds the out form): on no match the
// value keeps what it held.
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik
{
    public static partial class ListHelper
    {
        /// <summary>The items in pages of at most taille items, in order.</summary>
        public static IEnumerable<List<T>> Paginate<T>(this IEnumerable<T> elements, int taille)
        {
            var page = new List<T>(taille);
            foreach (T element in elements)
            {
                page.Add(element);
                if (page.Count == taille)
                {
                    yield return page;
                    page = new List<T>(taille);
                }
            }
            if (page.Any())
            {
                yield return page;
            }
        }
    }
}

namespace Lanlavik.Data
{
    public static partial class EnumParseExtensions
    {
        public static bool Parse<T>(this string dataValue, ref T result)
        {
            return EnumHelper.Parse((object)dataValue, ref result);
        }
    }
}
