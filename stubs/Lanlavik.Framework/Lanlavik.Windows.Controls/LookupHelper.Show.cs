// Stands in for more of the maker's lookup helper (Lanlavik.Windows.Controls.LookupHelper): a helper created for the module
// that owns it (CreateHelper(owner)), and Show, which opens the lookup of its kind and gives back what the user chose
// (the items the registered lookup puts in SelectedItems), or null when the lookup was not confirmed.
namespace Lanlavik.Windows.Controls
{
    public partial class LookupHelper
    {
        /// <summary>The module that opens the lookup.</summary>
        public object Owner { get; private set; }

        /// <summary>What the user chose in the lookup (set by the lookup before it answers OK).</summary>
        public object SelectedItems { get; set; }

        public static LookupHelper CreateHelper(object owner)
        {
            var helper = CreateHelper();
            helper.Owner = owner;
            return helper;
        }

        public object Show()
        {
            SelectedItems = null;
            return ShowDialog() == DialogResult.OK ? SelectedItems : null;
        }
    }
}
