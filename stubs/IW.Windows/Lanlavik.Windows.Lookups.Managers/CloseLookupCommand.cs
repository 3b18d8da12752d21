// Stands in for the maker's lookup close command (Lanlavik.Windows.Controls.Lookup.CloseLookupCommand): given the lookup's
// manager, it asks the lookup showing that manager's list to close (the manager raises CloseRequested).
using System;
using System.Windows.Input;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups.Managers
{
    public partial class LookupManagerBase
    {
        /// <summary>Raised when the lookup is asked to close its list.</summary>
        public event EventHandler CloseRequested;

        public void Close()
        {
            var handler = CloseRequested;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}

namespace Lanlavik.Windows.Controls
{
    public partial class Lookup
    {
        /// <summary>Closes the list of the lookup whose manager is given as parameter (an ILookupManagerProvider).</summary>
        public static readonly ICommand CloseLookupCommand = new CommandeFermeture();

        private sealed class CommandeFermeture : ICommand
        {
            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                return parameter is ILookupManagerProvider;
            }

            public void Execute(object parameter)
            {
                var fournisseur = parameter as ILookupManagerProvider;
                if (fournisseur == null)
                {
                    throw new ArgumentException("CloseLookupCommand takes the lookup's manager.", "parameter");
                }
                fournisseur.LookupManager.Close();
            }
        }
    }
}
