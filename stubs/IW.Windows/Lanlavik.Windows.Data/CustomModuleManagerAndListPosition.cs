// Stands in for more of the maker's view layer (Lanlavik.Windows.Data): a custom module's manager (the one that raises its
// commands and asks its handlers for the screen's command bindings) and a list view's current item by position, kept by
// the list's default collection view that its bound controls follow.
using System.ComponentModel;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class UICustomModule<TEntity>
    {
        private ModuleManager _manager;

        public ModuleManager Manager
        {
            get { return _manager ?? (_manager = new ModuleManager { Owner = this }); }
        }
    }

    public partial class ListView<TView>
    {
        private ICollectionView VueCourante
        {
            get { return CollectionViewSource.GetDefaultView(this); }
        }

        /// <summary>The current item (null when none).</summary>
        public TView CurrentItem
        {
            get { return VueCourante.CurrentItem is TView ? (TView)VueCourante.CurrentItem : default(TView); }
        }

        /// <summary>The position of the current item (-1 when none).</summary>
        public int CurrentPosition
        {
            get { return VueCourante.CurrentPosition; }
        }

        public bool MoveCurrentToPosition(int position)
        {
            return VueCourante.MoveCurrentToPosition(position);
        }

        /// <summary>Removes the current item from the list; false when there is none.</summary>
        public bool RemoveCurrentItem()
        {
            int position = CurrentPosition;
            if (position < 0 || position >= Count)
            {
                return false;
            }
            RemoveAt(position);
            return true;
        }
    }
}
