// Stands in for the maker's application shell (Lanlavik.Windows.ApplicationBase, the base of Lanlavik.Progiciel.Windows.Application):
// the folder the application's assemblies (GC.Res.Unlocalized.dll among them) are installed in.
using System;

namespace Lanlavik.Windows
{
    public partial class ApplicationBase
    {
        public string ApplicationPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}

namespace Lanlavik.Progiciel.Windows
{
    public partial class Application : Lanlavik.Windows.ApplicationBase
    {
    }
}
