// Stand-in for the maker's wizard layer (Lanlavik.Windows, IW.Windows): asks the handlers whether a wizard
// command (next, finish, cancel) may run; it may unless a handler says no.
using System;

namespace Lanlavik.Windows
{
    public class WizardCanExecuteEventArgs : EventArgs
    {
        public WizardCanExecuteEventArgs()
        {
            CanExecute = true;
        }

        public bool CanExecute { get; set; }
    }
}
