// Stand-in for the maker's framework (Lanlavik.Data.DataReaderExtensions): the archive DALs of
// part 014 name it in a using alias only, and call none of its members.
namespace Lanlavik.Data
{
    public static partial class DataReaderExtensions
    {
    }
}
