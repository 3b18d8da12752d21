// Stand-in for the maker's custom module (Lanlavik.Windows.Data.UICustomModule): its critical state, as the item and
// list modules'.
namespace Lanlavik.Windows.Data
{
    public partial class UICustomModule<TEntity>
    {
        /// <summary>True once the module could not load what it shows: its form is to close.</summary>
        public bool IsCriticalState { get; set; }
    }
}
