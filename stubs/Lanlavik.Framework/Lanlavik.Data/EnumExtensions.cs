// Stand-in for the maker's framework (Lanlavik.Data.EnumExtensions.GetValueOfEnum): the enum value whose
// data value is the string.
namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        public static T GetValueOfEnum<T>(this string dataValue)
        {
            return EnumHelper.GetValueOfEnum<T>(dataValue);
        }
    }
}
