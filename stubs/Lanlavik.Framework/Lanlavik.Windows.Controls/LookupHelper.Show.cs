// Stands in for the maker's LookupHelper.Show() (Lanlavik.Windows.Controls): the lookup registered for the kind opens
// (ShowDialog) and puts the keys chosen in SelectedItemKeys, as a list of the type its callers read (empty when nothing
// is chosen); a lookup that is not confirmed gives no key.
using System.Collections;

namespace Lanlavik.Windows.Controls
{
    using Lanlavik.Windows;

    public partial class LookupHelper
    {
        /// <summary>The keys of the items chosen, as the registered lookup gives them.</summary>
        public IList SelectedItemKeys { get; set; }

        /// <summary>Opens the lookup of the kind; gives the keys chosen.</summary>
        public IList Show()
        {
            SelectedItemKeys = null;
            if (ShowDialog() != DialogResult.OK && SelectedItemKeys != null)
            {
                SelectedItemKeys.Clear();
            }
            return SelectedItemKeys;
        }
    }
}
