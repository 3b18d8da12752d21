// Stands in for the maker's LookupHelper.CreateHelper(owner) and Show() (Lanlavik.Windows.Controls): a lookup opened for a
// module, a view or a context, which gives the keys of the items chosen in it. The lookup registered for the kind opens
// (ShowDialog) and puts the keys chosen in SelectedItemKeys, in the type its callers read them; a lookup left without a
// choice gives an empty list.
using System.Collections;

namespace Lanlavik.Windows.Controls
{
    using Lanlavik.Windows;

    public partial class LookupHelper
    {
        /// <summary>What the lookup is opened for (a module, a view, a context).</summary>
        public object Owner { get; private set; }

        /// <summary>The keys of the items chosen, as the registered lookup gives them.</summary>
        public IList SelectedItemKeys { get; set; }

        public static LookupHelper CreateHelper(object owner)
        {
            return new LookupHelper { Owner = owner };
        }

        /// <summary>Opens the lookup of the kind; gives the keys chosen, or an empty list when nothing was chosen.</summary>
        public IList Show()
        {
            SelectedItemKeys = null;
            if (ShowDialog() != DialogResult.OK || SelectedItemKeys == null)
            {
                return new ArrayList();
            }
            return SelectedItemKeys;
        }
    }
}
