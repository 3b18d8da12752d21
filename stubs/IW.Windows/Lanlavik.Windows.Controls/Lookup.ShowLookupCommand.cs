// Stands in for the maker's lookup command ShowLookupCommand (Lanlavik.Windows.Controls.Lookup): executed on a lookup, it
// opens that lookup for a choice. The stand-in lookup is a text box with no list of its own: it takes the focus with its
// text selected, where the user types the value to look for.
using System;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    public partial class Lookup
    {
        /// <summary>Opens the lookup given as the command's parameter.</summary>
        public static readonly ICommand ShowLookupCommand = new ShowLookupCommande();

        private sealed class ShowLookupCommande : ICommand
        {
            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                var lookup = parameter as Lookup;
                return lookup != null && lookup.IsEnabled;
            }

            public void Execute(object parameter)
            {
                var lookup = parameter as Lookup;
                if (lookup == null || !lookup.IsEnabled) return;
                lookup.Focus();
                lookup.SelectAll();
            }
        }
    }
}
