// Stands in for the maker's report engine, resources and data helpers (Lanlavik.Reporting.*, Lanlavik, Lanlavik.Data):
// members part 005's DAI, DRM and register prints call.
namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    public partial class NeedFieldDataCommandArgs
    {
        /// <summary>The iteration whose current row the field is asked of (fields of kind Iteration).</summary>
        public ReportIteration Iteration { get; set; }
    }
}

namespace Lanlavik
{
    // Stands in for the maker's resources: the text of a key in the user's language (part 005's DRM print).
    public partial class ApplicationResources
    {
        public string GetStringByLanguage(string name)
        {
            return GetStringByLanguage(name, System.Globalization.CultureInfo.CurrentUICulture);
        }
    }
}

namespace Lanlavik.Data
{
    // Stands in for the maker's data helpers: the order of two optional values, an empty one first (part 005's DRM print).
    public static class NullableComparaisonExtensions
    {
        public static int CompareTo<T>(this T? valeur, T? autre) where T : struct
        {
            return System.Nullable.Compare(valeur, autre);
        }
    }
}

namespace Lanlavik.Data
{
    // Stands in for the maker's business result: merging into a typed result keeps it typed, as part 005's
    // electronic-filing data provider builds its answers (new BusinessResult<T> { Value = ... }.Merge(result)).
    public partial class BusinessResult<T>
    {
        public new BusinessResult<T> Merge(BusinessResult other)
        {
            base.Merge(other);
            return this;
        }
    }
}

namespace Lanlavik.Progiciel.Windows
{
    // Stands in for the maker's application shell: its shared resources by key (icons...), which the forms read
    // (part 005's Bordeaux CIEL-label form takes its print icon there); a key no one gave reads as null.
    public partial class Application
    {
        private readonly System.Collections.Hashtable _resources = new System.Collections.Hashtable();

        public System.Collections.IDictionary Resources
        {
            get { return _resources; }
        }
    }
}
