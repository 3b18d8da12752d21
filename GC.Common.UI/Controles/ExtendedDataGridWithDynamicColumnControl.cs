// Missing from the first commit, written from the XAML that places it (the customer/supplier list control and the
// carrier's rate control): the holder of a grid whose columns are built from DynamicColumnDescription; the XAML puts
// the grid inside it as its content.
using System.Windows.Controls;

namespace Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn
{
    /// <summary>The holder of a grid with dynamic columns (the grid is its content).</summary>
    public class ExtendedDataGridWithDynamicColumnControl : ContentControl
    {
    }
}
