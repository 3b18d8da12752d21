// Stand-in for the maker's framework (Lanlavik.Data.EnumExtensions.GetResourceId<T>): the resource id of an enum value
// (as EnumHelper.GetResourceId gives it) called on the value with its enum type named.
namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        public static string GetResourceId<T>(this T value) where T : struct
        {
            return EnumHelper.GetResourceId(value);
        }
    }
}
