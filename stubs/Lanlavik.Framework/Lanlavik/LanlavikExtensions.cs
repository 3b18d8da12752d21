// Stand-in for the maker's framework (Lanlavik: GuidHelper, ApplicationResources and the
// extension methods on Guid, strings and collections that the GC's rules call).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool IsNullOrEmpty(this Guid id) { return GuidHelper.IsNullOrEmpty(id); }


        public static bool IsEqual(this Guid id, Guid? other) { return GuidHelper.IsEqual(id, other); }



        public static bool IsNullOrEmpty(this IEnumerable values) { return values == null || !values.GetEnumerator().MoveNext(); }

        public static bool IsNotNullOrEmpty(this IEnumerable values) { return !IsNullOrEmpty(values); }
    }

    /// <summary>The application's texts by resource key. The maker's resource files are not in the
    /// project, so a text is its key, followed by the values it would be formatted with.</summary>
    public partial class ApplicationResources
    {

        public string GetString(string key, params object[] args)
        {
            return args == null || args.Length == 0 ? key : key + " " + string.Join(" ", args.Select(a => Convert.ToString(a)));
        }
    }
}

namespace Lanlavik.Data
{
    public static partial class EnumHelper
    {
        /// <summary>The text of an enum value (looked up by its resource id).</summary>
        public static string GetResourceString(object value)
        {
            return value == null ? null : ApplicationResources.Instance.GetString(GetResourceId(value));
        }
    }
}
