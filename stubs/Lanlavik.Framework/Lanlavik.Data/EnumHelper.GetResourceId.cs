// Stand-in for the maker's framework (Lanlavik.Data.EnumHelper): the resource id of an enum value,
// the key its description is looked up by (here the description text of its EnumValueDescription).
namespace Lanlavik.Data
{
    public static partial class EnumHelper
    {
        public static string GetResourceId<T>(T value)
        {
            EnumValueDescriptionAttribute description = GetValueDescription(value);
            return description != null ? description.description : value.ToString();
        }
    }
}
