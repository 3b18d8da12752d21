// Stands in for the maker's list view position (Lanlavik.Windows.Data.ListView<TView>.VisualCurrentPosition): the place of the
// current item in the list as shown (its default collection view, sorted and filtered), counted from 1; 0 when none is current.
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>The current item's place in the list as shown, from 1 (0 when there is none).</summary>
        public int VisualCurrentPosition
        {
            get
            {
                var vue = CollectionViewSource.GetDefaultView(this);
                return vue == null || vue.CurrentPosition < 0 || vue.IsCurrentAfterLast ? 0 : vue.CurrentPosition + 1;
            }
        }
    }
}
