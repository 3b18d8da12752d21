// Stands in for the maker's custom module (Lanlavik.Windows.Data.UICustomModule<TEntity>.OnInitialized): the hook a
// module overrides to load what it shows once it is built, as the item and list modules have.
namespace Lanlavik.Windows.Data
{
    public partial class UICustomModule<TEntity>
    {
        /// <summary>Called once the module is built and shown: loads what it shows.</summary>
        public virtual void OnInitialized() { }
    }
}
