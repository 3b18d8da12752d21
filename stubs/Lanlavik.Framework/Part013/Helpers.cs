// Stand-in for the maker's framework (Lanlavik: GuidHelper, ApplicationResources and the
// extension methods on Guid, strings and collections that the GC's rules call).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik
{
    public static partial class GuidHelper
    {
        /// <summary>True when the id is missing (null or Guid.Empty).</summary>
        public static bool IsNullOrEmpty(Guid? id)
        {
            return !id.HasValue || id.Value == Guid.Empty;
        }

        /// <summary>Two ids are equal when both are missing or both hold the same value.</summary>
        public static bool IsEqual(Guid? a, Guid? b)
        {
            return IsNullOrEmpty(a) ? IsNullOrEmpty(b) : !IsNullOrEmpty(b) && a.Value == b.Value;
        }
    }

    public static partial class LanlavikExtensions
    {
        public static bool IsNullOrEmpty(this Guid id) { return GuidHelper.IsNullOrEmpty(id); }

        public static bool IsNullOrEmpty(this Guid? id) { return GuidHelper.IsNullOrEmpty(id); }

        public static bool IsEqual(this Guid id, Guid? other) { return GuidHelper.IsEqual(id, other); }

        public static bool IsEqual(this Guid? id, Guid? other) { return GuidHelper.IsEqual(id, other); }

        public static bool IsNullOrEmpty(this string value) { return string.IsNullOrEmpty(value); }

        public static bool IsNullOrEmpty(this IEnumerable values) { return values == null || !values.GetEnumerator().MoveNext(); }

        public static bool IsNotNullOrEmpty(this IEnumerable values) { return !IsNullOrEmpty(values); }
    }

    /// <summary>The application's texts by resource key. The maker's resource files are not in the
    /// project, so a text is its key, followed by the values it would be formatted with.</summary>
    public partial class ApplicationResources
    {
        public static readonly ApplicationResources Instance = new ApplicationResources();

        public string GetString(string key, params object[] args)
        {
            return args == null || args.Length == 0 ? key : key + " " + string.Join(" ", args.Select(a => Convert.ToString(a)));
        }
    }
}

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        private EntitiesResults _propertiesRef;

        /// <summary>The results kept per property name; their violations also count in this result.</summary>
        public EntitiesResults PropertiesRef
        {
            get { return _propertiesRef ?? (_propertiesRef = new EntitiesResults(this)); }
        }
    }

    public static partial class EnumHelper
    {
        /// <summary>The text of an enum value (looked up by its resource id).</summary>
        public static string GetResourceString(object value)
        {
            return value == null ? null : ApplicationResources.Instance.GetString(GetResourceId(value));
        }
    }
}
