// Stands in for the maker's form (Lanlavik.Progiciel.Windows.UIForm): the Closed event, raised once the window the form
// was shown in has closed.
using System;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        public event EventHandler Closed;

        private void OnClosed()
        {
            var handler = Closed;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
