// Stands in for more of the maker's module manager (Lanlavik.Windows.Data.ModuleManager): the commands that move to the
// previous and to the last item (PreviousExecuted, LastExecuted), raised as its other commands are, which the customer and
// supplier records handle to load the previous or last third party.
using System;

namespace Lanlavik.Windows.Data
{
    public partial class ModuleManager
    {
        public event EventHandler<ExecutedEventArgs> PreviousExecuted, LastExecuted;

        public bool Previous() { return Raise(Owner, PreviousExecuted); }
        public bool Last() { return Raise(Owner, LastExecuted); }
    }
}
