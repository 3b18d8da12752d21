// Stand-in for the Visifire chart control (Visifire.Charts.Chart) that the GC's statistics screens place in their XAML:
// a plain WPF control, no drawing of its own; the screens use it as an element in their layout and for its mouse events.
using System.Windows.Controls;

namespace Visifire.Charts
{
    public partial class Chart : Control
    {
    }
}
