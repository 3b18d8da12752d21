// Stand-in for the maker's framework (Lanlavik.StringHelper.IsNullOrWhiteSpace): the string extension that tells a
// null, empty or blank text.
namespace Lanlavik
{
    public static partial class StringHelper
    {
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
