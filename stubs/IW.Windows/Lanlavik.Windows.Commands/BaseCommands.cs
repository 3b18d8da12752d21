// Stands in for the maker's application commands (Lanlavik.Windows.Commands.BaseCommands): CloseActiveFormCommand closes
// the window of the form the user is working in (UIManager.CloseCurrentForm).
using System;
using System.Windows.Input;

namespace Lanlavik.Windows.Commands
{
    public static class BaseCommands
    {
        public static ICommand CloseActiveFormCommand
        {
            get { return Commandes.Fermer; }
        }

        // Holds the commands apart from the class's own statics.
        private static class Commandes
        {
            internal static readonly ICommand Fermer = new CommandeAction(() => UIManager.CloseCurrentForm());
        }

        private sealed class CommandeAction : ICommand
        {
            private readonly Action _action;

            internal CommandeAction(Action action)
            {
                _action = action;
            }

            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                _action();
            }
        }
    }
}
