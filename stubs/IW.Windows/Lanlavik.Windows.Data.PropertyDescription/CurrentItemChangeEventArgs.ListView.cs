// Stands in for the maker's view layer (Lanlavik.Windows.Data.PropertyDescription.CurrentItemChangeEventArgs.ListView): the
// list whose current item changes, when a list property raises the change (the carriage-cost optimisation reads the result
// chosen in it).
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class CurrentItemChangeEventArgs<TView>
    {
        public ListView<TView> ListView { get; set; }
    }
}
