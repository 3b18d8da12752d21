// Stands in for the maker's Lanlavik.Data.EnumHelper: the text of an enum value, named by its type.
namespace Lanlavik.Data
{
    public static partial class EnumHelper
    {
        public static string GetResourceString<T>(T value)
        {
            return GetResourceString((object)value);
        }
    }
}
