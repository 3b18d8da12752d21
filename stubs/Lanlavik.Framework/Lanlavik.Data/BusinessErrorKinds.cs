// Stand-in for the maker's framework (Lanlavik.Data): numbering of business error codes, one range
// of codes per application and area.
namespace Lanlavik.Data
{
    public partial class BusinessErrorKinds
    {
        /// <summary>The first code of a range placed at offset in the application's codes.</summary>
        public static int GetNewBaseId(int applicationBase, int offset, int rangeSize)
        {
            return applicationBase + offset;
        }

        /// <summary>The code numbered number in the range that starts at rangeBase.</summary>
        public static int GetNewId(int rangeBase, int number)
        {
            return rangeBase + number;
        }
    }
}

namespace Lanlavik.Progiciel.Data
{
    /// <summary>Where each application's error codes start.</summary>
    public static partial class ApplicationsBusinessErrorKinds
    {
        public const int GCBase = 100000;
    }
}
