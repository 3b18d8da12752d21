// Stands in for the maker's screen manager (Lanlavik.Windows.UIManager.CloseCurrentForm): closes the window of the
// form the user is working in (the application's active window that shows a form).
using System.Linq;
using System.Windows;

namespace Lanlavik.Windows
{
    public sealed partial class UIManager
    {
        /// <summary>Closes the active window of the application when it shows a form; does nothing otherwise.</summary>
        public static void CloseCurrentForm()
        {
            var application = System.Windows.Application.Current;
            if (application == null) return;
            var window = application.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive && w.Content is UIFormBase);
            if (window != null) window.Close();
        }
    }
}
