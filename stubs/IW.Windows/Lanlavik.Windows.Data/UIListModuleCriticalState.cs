// Stand-in for the maker's list module (Lanlavik.Windows.Data.UIListModule): its critical state, as the item module's.
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>True once the module could not load what it shows: its form is to close.</summary>
        public bool IsCriticalState { get; set; }
    }
}
