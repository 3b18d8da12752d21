// Stands in for the maker's Lanlavik.Application.Current: files inside Lanlavik.* namespaces that write
// `Application.Current.Resources[...]` reach the namespace Lanlavik.Application (it holds the maker's client and
// remoting contracts) before System.Windows.Application, so that namespace held this type. It gives the running
// WPF application's resources (an empty dictionary when no WPF application runs, so a missing resource reads null).
using System.Windows;

namespace Lanlavik.Application
{
    public static class Current
    {
        /// <summary>The resources of the running application, where its icons and styles stand.</summary>
        public static ResourceDictionary Resources
        {
            get
            {
                var application = System.Windows.Application.Current;
                return application != null ? application.Resources : new ResourceDictionary();
            }
        }
    }
}
