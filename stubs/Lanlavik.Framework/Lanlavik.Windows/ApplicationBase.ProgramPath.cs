// Stands in for the maker's application shell (Lanlavik.Windows.ApplicationBase.ProgramPath): the folder the program is
// installed in, as the application's base sees it.
using System;

namespace Lanlavik.Windows
{
    public partial class ApplicationBase
    {
        public string ProgramPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
