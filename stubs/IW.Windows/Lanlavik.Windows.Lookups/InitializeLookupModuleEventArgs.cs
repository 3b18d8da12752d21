// Stands in for the maker's lookup initialisation arguments (Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs):
// the filter parameters a lookup is about to search with, for the handler to fill.
using System;

namespace Lanlavik.Windows.Lookups
{
    public partial class InitializeLookupModuleEventArgs<TParams> : EventArgs
    {
        public InitializeLookupModuleEventArgs(TParams parameters) { Params = parameters; }
        public TParams Params { get; private set; }
    }
}
