// Stands in for the WPF Toolkit's DataGridRowDetailsVisibilityMode (Microsoft.Windows.Controls): when a grid row shows
// its details.
namespace Microsoft.Windows.Controls
{
    public enum DataGridRowDetailsVisibilityMode
    {
        Collapsed = 0,
        Visible = 1,
        VisibleWhenSelected = 2,
    }
}
