// Stands in for the maker's Initialized event of a view's instance description (EntityInstanceProperty
// .Initialized, EntityInstancePropertyInitializedEventArgs): raised each time a view receives its entity,
// for the instance descriptions that the view's class declares.
using System;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal interface IEntityInstanceProperty
    {
        void OnInitialized(object view);
    }

    public partial class EntityInstanceProperty<TEntity, TView> : IEntityInstanceProperty
    {
        public event EventHandler<EntityInstancePropertyInitializedEventArgs<TEntity, TView>> Initialized;

        void IEntityInstanceProperty.OnInitialized(object view)
        {
            var v = view as TView;
            if (v != null && Initialized != null) Initialized(this, new EntityInstancePropertyInitializedEventArgs<TEntity, TView>(v));
        }

        /// <summary>Raises Initialized on the instance descriptions declared by the view's class and its bases.</summary>
        internal static void RaiseInitialized(object view)
        {
            foreach (var description in ViewInstanceDescriptions.Of<IEntityInstanceProperty>(view)) description.OnInitialized(view);
        }
    }

    public partial class EntityInstancePropertyInitializedEventArgs<TEntity, TView> : EntityInstancePropertyBaseEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityInstancePropertyInitializedEventArgs(TView view) { EntityView = view; }
    }
}
