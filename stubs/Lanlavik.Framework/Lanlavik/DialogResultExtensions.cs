// Stand-in for the maker's framework: whether a dialog was closed with OK (DialogResult.IsOk()). In namespace Lanlavik, where
// its callers (files under Lanlavik.* that alias DialogResult without opening Lanlavik.Windows) reach it.
namespace Lanlavik
{
    public static partial class DialogResultExtensions
    {
        public static bool IsOk(this Lanlavik.Windows.DialogResult result)
        {
            return result == Lanlavik.Windows.DialogResult.OK;
        }
    }
}
