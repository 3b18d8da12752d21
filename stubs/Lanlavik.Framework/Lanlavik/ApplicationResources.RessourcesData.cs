// Stands in for the maker's resource layer (Lanlavik.ApplicationResources.RessourcesData): the members that screens open
// with "using static" (the communication campaigns' list).
namespace Lanlavik
{
    public partial class ApplicationResources
    {
        public static partial class RessourcesData
        {
        }
    }
}
