// Stand-in for the maker's framework (Lanlavik.Data): the localized text of an enum value given as
// a type parameter (ArchiveDescriptionHelper's generic special-value sets).
namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        public static string GetResourceString<T>(this T value)
        {
            return ((System.Enum)(object)value).GetResourceString();
        }
    }
}
