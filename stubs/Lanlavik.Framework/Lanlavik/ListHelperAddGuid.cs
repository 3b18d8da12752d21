// Stands in for the maker's framework (Lanlavik.ListHelper.AddGuid): adds to a list of Guid containers a new
// container whose key property ([Key], a Guid) holds the Guid given.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik
{
    public static partial class ListHelper
    {
        public static void AddGuid<T>(this ICollection<T> items, Guid guid) where T : new()
        {
            var keyProperty = typeof(T).GetProperties().First(p => p.PropertyType == typeof(Guid) && p.IsDefined(typeof(KeyAttribute), true));
            var item = new T();
            keyProperty.SetValue(item, guid, null);
            items.Add(item);
        }
    }
}
