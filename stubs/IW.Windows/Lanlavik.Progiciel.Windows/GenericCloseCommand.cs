// Stands in for the maker's generic close command (Lanlavik.Progiciel.Windows.Commands.GenericCloseCommand): closes the
// application's active window (the form that runs the command). Commands is the shell's class of global commands.
using System.Linq;
using System.Windows;

namespace Lanlavik.Progiciel.Windows
{
    public static partial class Commands
    {
        public static class GenericCloseCommand
        {
            public static void Execute(object parameter)
            {
                var application = System.Windows.Application.Current;
                if (application == null) return;
                var window = application.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
                if (window != null) window.Close();
            }
        }
    }
}
