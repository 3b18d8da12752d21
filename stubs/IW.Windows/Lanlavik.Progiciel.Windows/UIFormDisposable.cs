// Stands in for the maker's form base (Lanlavik.Progiciel.Windows.UIForm) being disposable: callers open a dialog form in a
// using block; disposing it closes its window if still open and lets go of its module.
using System;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm : IDisposable
    {
        public void Dispose()
        {
            Close();
            InternalModule = null;
        }
    }
}
