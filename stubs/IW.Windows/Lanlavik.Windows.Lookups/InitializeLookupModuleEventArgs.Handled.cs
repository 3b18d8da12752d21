// Stands in for the maker's lookup initialisation arguments (Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs.Handled):
// set by a handler that has filled the filter itself (the disgorging lines' lot lookup), for the lookup to search with it as given.
namespace Lanlavik.Windows.Lookups
{
    public partial class InitializeLookupModuleEventArgs<TParams>
    {
        /// <summary>Vrai quand un gestionnaire a rempli lui-même le filtre.</summary>
        public bool Handled { get; set; }
    }
}
