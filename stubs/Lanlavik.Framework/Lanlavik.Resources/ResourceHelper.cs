// Stands in for the maker's resource reader (Lanlavik.Resources.ResourceHelper): what gives a resource string by its name, as the
// collaborators' list (015) holds the application's resources (ApplicationResources.Instance) under that type.
namespace Lanlavik.Resources
{
    public abstract partial class ResourceHelper
    {
        /// <summary>The resource string of that name.</summary>
        public abstract string GetString(string name);
    }
}

namespace Lanlavik
{
    public partial class ApplicationResources : Lanlavik.Resources.ResourceHelper
    {
    }
}
