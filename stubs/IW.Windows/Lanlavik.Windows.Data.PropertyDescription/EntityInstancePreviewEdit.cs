// Stands in for the maker's instance description of a view (EntityInstanceProperty<TEntity, TView>.PreviewEdit): raised
// before a view starts an edit; a handler that sets Handled refuses the edit (the view stays as it is).
using System;
using System.Linq;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal interface IEntityInstancePreviewEdit
    {
        bool OnPreviewEdit(object view);
    }

    public partial class EntityInstanceProperty<TEntity, TView> : IEntityInstancePreviewEdit
    {
        public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TView>> PreviewEdit;

        bool IEntityInstancePreviewEdit.OnPreviewEdit(object view)
        {
            var typed = view as TView;
            if (typed == null || PreviewEdit == null) return false;
            var e = new EntityInstancePropertyPreviewDeleteEventArgs<TEntity, TView>(typed);
            PreviewEdit(this, e);
            return e.Handled;
        }
    }

    internal static class EntityInstancePreviewEdit
    {
        /// <summary>True when a handler of a description of the view's type refuses the edit.</summary>
        internal static bool Raise(object view)
        {
            return ViewInstanceDescriptions.Of<IEntityInstancePreviewEdit>(view).Any(description => description.OnPreviewEdit(view));
        }
    }
}
