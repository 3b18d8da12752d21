// Stands in for the maker's instance description of a view (EntityInstanceProperty<TEntity, TView>.Validated and
// EntityInstancePropertyValidatedEventArgs): raised once a view's entity has passed its validation with no error.
using System;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityInstanceProperty<TEntity, TView>
    {
        public event EventHandler<EntityInstancePropertyValidatedEventArgs<TEntity, TView>> Validated;

        internal void OnValidated(TView view)
        {
            var handler = Validated;
            if (handler != null) handler(this, new EntityInstancePropertyValidatedEventArgs<TEntity, TView>(view));
        }
    }

    public partial class EntityInstancePropertyValidatedEventArgs<TEntity, TView> : EntityInstancePropertyBaseEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityInstancePropertyValidatedEventArgs(TView view) { EntityView = view; }
    }
}
