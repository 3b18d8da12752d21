// Stands in for the maker's instance description of a view (EntityInstanceProperty<TEntity, TView>.PreviewDelete): raised
// for each item view a list is about to delete; a handler that sets Handled keeps the item (the delete is refused).
using System;
using System.Linq;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal interface IEntityInstancePreviewDelete
    {
        bool OnPreviewDelete(object view);
    }

    public partial class EntityInstanceProperty<TEntity, TView> : IEntityInstancePreviewDelete
    {
        public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TView>> PreviewDelete;

        bool IEntityInstancePreviewDelete.OnPreviewDelete(object view)
        {
            var typed = view as TView;
            if (typed == null || PreviewDelete == null) return false;
            var e = new EntityInstancePropertyPreviewDeleteEventArgs<TEntity, TView>(typed);
            PreviewDelete(this, e);
            return e.Handled;
        }

        /// <summary>True when a handler of a description of the view's type keeps the item.</summary>
        internal static bool RaisePreviewDelete(object view)
        {
            return ViewInstanceDescriptions.Of<IEntityInstancePreviewDelete>(view).Any(description => description.OnPreviewDelete(view));
        }
    }

    public partial class EntityInstancePropertyBaseEventArgs<TEntity, TView>
    {
        /// <summary>Set by a handler to stop what the event announces.</summary>
        public bool Handled { get; set; }
    }

    public partial class EntityInstancePropertyPreviewDeleteEventArgs<TEntity, TView> : EntityInstancePropertyBaseEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityInstancePropertyPreviewDeleteEventArgs(TView view) { EntityView = view; }
    }
}
