// Stands in for the maker's application shell (Lanlavik.Progiciel.Windows.Application): the folder the
// application's assemblies (GC.Res.Unlocalized.dll among them) are installed in.
using System;

namespace Lanlavik.Progiciel.Windows
{
    public partial class Application
    {
        public string ApplicationPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
