// Stands in for the maker's user-control base (Lanlavik.Windows.UIControl, assembly IW.Windows).
using System.Windows.Controls;

namespace Lanlavik.Windows
{
    public partial class UIControl : UserControl { }
}
