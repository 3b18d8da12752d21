// Stands in for the maker's command description named with its entity and view types
// (Lanlavik.Windows.Data.PropertyDescription.ViewCommandProperty<TEntity, TView>): the same description as the command
// declared inside a view's entity scope (ViewBase<TEntity>.ViewCommandProperty<TView>), which derives from it.
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract partial class ViewCommandProperty<TEntity, TView> : ViewProperty<Input.ViewCommand>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        protected ViewCommandProperty(string name) : base(name) { }
    }
}
