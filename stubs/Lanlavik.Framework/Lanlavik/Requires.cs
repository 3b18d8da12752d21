// Stand-in for the maker's argument checks (namespace Lanlavik): the check of a non-null argument, as an extension.
namespace Lanlavik
{
    public static partial class RequiresExtensions
    {
        public static void NotNull<T>(this T value, string parameterName) where T : class
        {
            Requires.NotNull(value, parameterName);
        }
    }
}
