// Stands in for the maker's reading of a lookup's chosen keys as text (Lanlavik.Windows.Controls: LookupHelper.SelectedKeys
// read with Select, as in SelectedKeys.Select(Guid.Parse)): each key is given to the selector as its text. It takes the
// non-generic list, so on typed lists (IEnumerable<T>) System.Linq's Select stays the better match.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Windows.Controls
{
    public static class LookupHelperSelectedKeys
    {
        /// <summary>Gives the selector each key of the list as its text.</summary>
        public static IEnumerable<TResult> Select<TResult>(this IEnumerable keys, Func<string, TResult> selector)
        {
            foreach (object key in keys)
            {
                yield return selector(key as string ?? Convert.ToString(key, CultureInfo.InvariantCulture));
            }
        }
    }
}
