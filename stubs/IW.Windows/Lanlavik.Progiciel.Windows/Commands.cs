// Stands in for the shell's global commands (Lanlavik.Progiciel.Windows.Commands.LogoutCommand): logging out ends the
// user's session; the GC client start has no login screen to go back to, so it closes the application.
using System;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Progiciel.Windows
{
    public static partial class Commands
    {
        public static readonly ICommand LogoutCommand = new LogoutCommandImpl();

        private sealed class LogoutCommandImpl : ICommand
        {
            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                return System.Windows.Application.Current != null;
            }

            public void Execute(object parameter)
            {
                if (System.Windows.Application.Current != null)
                {
                    System.Windows.Application.Current.Shutdown();
                }
            }
        }
    }
}
