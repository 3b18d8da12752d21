// Stand-in for members of the maker's helpers that the Tiers/TPV/Expeditions/GRC rules call: date
// comparisons on a DateTime to the instant, the deep copy as an extension, the emptiness checks of
// a string, the trace line without a level, and the resource string in a given language.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool IsEqualTo(this DateTime a, DateTime? b) { return DateHelper.IsEqualTo(a, b); }

        public static bool IsLessThan(this DateTime a, DateTime? b) { return DateHelper.IsLessThan(a, b, DateComparisonType.DateTime); }
    }

    public static partial class EnumerableHelper
    {
        public static bool IsNotNullOrEmpty(string value) { return !string.IsNullOrEmpty(value); }
    }

    public static partial class Requires
    {
        public static void NotNullOrEmpty<T>(IEnumerable<T> value, string parameterName)
        {
            NotNull(value, parameterName);
            if (!value.GetEnumerator().MoveNext())
            {
                throw new ArgumentException(parameterName);
            }
        }
    }

    public partial class ApplicationResources
    {
        /// <summary>The text of a key, the resource managers being asked for the given culture, formatted with the values.</summary>
        public string GetStringByLanguage(string name, CultureInfo culture, params object[] args)
        {
            string texte = TexteParLangue(name, culture);
            return args == null || args.Length == 0 ? texte : string.Format(culture, texte, args);
        }

        private string TexteParLangue(string name, CultureInfo culture)
        {
            lock (_managers)
            {
                foreach (var manager in _managers)
                {
                    var value = manager.GetString(name, culture);
                    if (value != null)
                    {
                        return value;
                    }
                }
            }
            return name;
        }
    }
}

namespace Lanlavik.Data
{

    public static partial class CloneableExtensions
    {
        public static T DeepCopy<T>(this T source) where T : class, new() { return CloneableManager.DeepCopy(source); }
    }
}

namespace Lanlavik.Diagnostics
{
    public static partial class Trace
    {
        public static void WriteLine(string message) { System.Diagnostics.Trace.WriteLine(message); }
    }
}

namespace Lanlavik.Data.SqlClient
{
    /// <summary>The outcome of a command run without reading rows (a DataAccessNonQueryResult, disposable: Lanlavik.Data/DataAccessResults.cs).</summary>
    public partial class DataAccessCommandResult
    {
    }
}
