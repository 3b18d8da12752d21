// Stands in for the maker's reference description event LoadingValueOnVisible (Lanlavik.Windows.Data.PropertyDescription),
// as the list description has it: raised when a view reads the reference to show it (a section of the screen opened),
// before the referenced view is given, so that a screen loads a section only once it is seen (the customer/supplier record
// loads its billing, accounting, excise, notes... sections that way).
using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityReferenceProperty<TEntity, TView, TRef, TRefView>
    {
        /// <summary>Raised each time a view reads the reference to show it.</summary>
        public event EventHandler<LoadingOnVisibleEventArgs<TView>> LoadingValueOnVisible;

        internal override void BeforeRead(object view)
        {
            var handler = LoadingValueOnVisible;
            if (handler != null && view is TView)
            {
                handler(this, new LoadingOnVisibleEventArgs<TView>((TView)view));
            }
        }
    }
}
