// Stands in for the maker's ViewBase.ClearBusinessResult (a view or module forgets the business result it shows): this
// stand-in shows a result's violations when they are thrown (ThrowBusinessResult) and keeps none, so there is nothing
// left to clear once they were shown.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void ClearBusinessResult()
        {
        }
    }
}
