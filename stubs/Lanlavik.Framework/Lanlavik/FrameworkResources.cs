// Stands in for the framework's own resource strings (Lanlavik.FrameworkResources): looked up, like the application's,
// in the resource managers added to it and formatted with the arguments; a name found in none is given back as it is.
namespace Lanlavik
{
    public class FrameworkResources : ApplicationResources
    {
        private static readonly FrameworkResources _instance = new FrameworkResources();

        public static new FrameworkResources Instance
        {
            get { return _instance; }
        }
    }
}
