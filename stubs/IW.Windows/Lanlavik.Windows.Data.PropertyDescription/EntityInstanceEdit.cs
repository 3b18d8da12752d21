// Stands in for the maker's instance description of a view (EntityInstanceProperty<TEntity, TView>.Edit): raised when the
// view enters its edit, and, for a module, when one of the item views it shows does (the customer/supplier record puts
// itself in edit when one of its contacts is edited).
using System;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal interface IEntityInstanceEdit
    {
        void OnEdit(object view);
    }

    public partial class EntityInstanceProperty<TEntity, TView> : IEntityInstanceEdit
    {
        public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TView>> Edit;

        void IEntityInstanceEdit.OnEdit(object view)
        {
            var typed = view as TView;
            var handler = Edit;
            if (typed == null || handler == null) return;
            handler(this, new EntityInstancePropertyEditEventArgs<TEntity, TView>(typed));
        }
    }

    public partial class EntityInstancePropertyEditEventArgs<TEntity, TView> : EntityInstancePropertyBaseEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityInstancePropertyEditEventArgs(TView view) { EntityView = view; }
    }

    internal static class EntityInstanceEdition
    {
        /// <summary>Raises Edit on the instance descriptions that the view's type (and its bases) declare.</summary>
        internal static void Raise(object view)
        {
            if (view == null) return;
            foreach (var description in ViewInstanceDescriptions.Of<IEntityInstanceEdit>(view)) description.OnEdit(view);
        }
    }
}
