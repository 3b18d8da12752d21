// Stands in for the maker's WPF controls (Lanlavik.Windows.Controls, assembly IW.Windows) that the
// screens' XAML places: each derives from the nearest WPF control and behaves as it does.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedTextBlock : TextBlock { }
    public partial class ExtendedTextBox : TextBox { }
    public partial class ExtendedButton : Button { }
    public partial class ExtendedCheckBox : CheckBox { }
    public partial class ExtendedRadioButton : RadioButton { }
    public partial class ExtendedGroupBox : GroupBox { }
    public partial class ExtendedTabItem : TabItem { }
    public partial class ExtendedExpander : Expander { }
    public partial class ExtendedDatePicker : DatePicker { }

    /// <summary>A data grid whose columns are bound by property path.</summary>
    public partial class ExtendedDataGrid : DataGrid
    {
        public ExtendedDataGrid() { AutoGenerateColumns = false; }
    }

    /// <summary>A text column bound to the item's property named by PropertyPath.</summary>
    public partial class ExtendedDataGridTextColumn : DataGridTextColumn, Microsoft.Windows.Controls.DataGridColumn
    {
        private string _propertyPath;

        public string PropertyPath
        {
            get { return _propertyPath; }
            set { _propertyPath = value; Binding = string.IsNullOrEmpty(value) ? null : new System.Windows.Data.Binding(value); }
        }
    }

    /// <summary>A text box that picks its value from a lookup (a list of choices).</summary>
    public partial class Lookup : TextBox { }

    public partial class Navigator : Control { }
}
