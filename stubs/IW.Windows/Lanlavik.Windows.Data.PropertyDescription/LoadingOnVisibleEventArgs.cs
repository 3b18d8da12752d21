// Stands in for the maker's list description event LoadingValueOnVisible (Lanlavik.Windows.Data.PropertyDescription):
// raised when a view's list is read while shown (a tab opened), before its items are given, so that a screen loads a
// list only once it is seen.
using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>The view whose list is about to be shown.</summary>
    public partial class LoadingOnVisibleEventArgs<TView> : EventArgs
    {
        public LoadingOnVisibleEventArgs(TView view) { EntityView = view; }
        public TView EntityView { get; private set; }
        /// <summary>The view that owns the list (the same view).</summary>
        public TView ParentView { get { return EntityView; } }
    }

    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        /// <summary>Raised each time a view reads the list to show it.</summary>
        public event EventHandler<LoadingOnVisibleEventArgs<TView>> LoadingValueOnVisible;

        private void AvantLectureVisible(object view)
        {
            var handler = LoadingValueOnVisible;
            if (handler != null && view is TView)
            {
                handler(this, new LoadingOnVisibleEventArgs<TView>((TView)view));
            }
        }
    }
}
