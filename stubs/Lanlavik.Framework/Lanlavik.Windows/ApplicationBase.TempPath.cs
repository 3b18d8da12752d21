// Stands in for the maker's application shell (Lanlavik.Windows.ApplicationBase.TempPath): the folder where the
// application writes its temporary files (the user's temporary folder).
using System.IO;

namespace Lanlavik.Windows
{
    public partial class ApplicationBase
    {
        public string TempPath
        {
            get { return Path.GetTempPath(); }
        }
    }
}
