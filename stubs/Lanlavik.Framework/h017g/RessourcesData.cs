// Stands in for the maker's framework (Lanlavik.ApplicationResources.RessourcesData, the resources' data scope): files open
// it in a using line (read as "using static") and take no member from it.
namespace Lanlavik
{
    public partial class ApplicationResources
    {
        public static partial class RessourcesData
        {
        }
    }
}
