// Stands in for the maker's lookup kind (Lanlavik.Windows.Lookups.LookupKind: the kind, by id, a lookup module is opened
// with), a lookup module's CurrentKind and grid SelectionMode, and the WPF toolkit's Microsoft.Windows.Controls.DataGridSelectionMode.
namespace Microsoft.Windows.Controls
{
    public enum DataGridSelectionMode { Single, Extended }
}

namespace Lanlavik.Windows.Lookups
{
    public partial class LookupKind
    {
        public LookupKind(string id) { Id = id; }
        public string Id { get; private set; }
    }
}

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        /// <summary>The kind the lookup is opened with; none for the plain lookup.</summary>
        public LookupKind CurrentKind { get; set; }

        /// <summary>One item or several can be chosen in the lookup's grid.</summary>
        public Microsoft.Windows.Controls.DataGridSelectionMode SelectionMode { get; set; }
    }
}
