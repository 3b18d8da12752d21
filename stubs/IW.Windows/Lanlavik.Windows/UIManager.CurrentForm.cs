// Stands in for the maker's screen manager (Lanlavik.Windows.UIManager.CurrentForm): the form of the application's
// active window.
using System.Linq;
using System.Windows;

namespace Lanlavik.Windows
{
    public sealed partial class UIManager
    {
        /// <summary>The form shown in the active window (none when no window of the application is active).</summary>
        public UIFormBase CurrentForm
        {
            get
            {
                var application = System.Windows.Application.Current;
                if (application == null) return null;
                var window = application.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
                return window == null ? null : window.Content as UIFormBase;
            }
        }
    }
}
