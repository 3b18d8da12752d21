// Stands in for more of the maker's WPF controls (Lanlavik.Windows.Controls, assembly IW.Windows) that the
// screens' XAML places: each derives from the nearest WPF control and behaves as it does.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedContentControl : ContentControl { }
    public partial class ExtendedListView : ListView { }
    public partial class ExtendedTabControl : TabControl { }
    public partial class ExtendedToggleButton : ToggleButton { }
    public partial class ExtendedTreeView : TreeView { }
    public partial class ExtendedSlider : Slider { }

    public partial class ExtendedDataGridCheckBoxColumn : DataGridCheckBoxColumn, Microsoft.Windows.Controls.DataGridColumn { }
    public partial class ExtendedDataGridTemplateColumn : Microsoft.Windows.Controls.ExtendedDataGridTemplateColumn { }
    public partial class ExtendedDataGridDynamicColumn : DataGridTemplateColumn, Microsoft.Windows.Controls.DataGridColumn { }

    /// <summary>A text column whose value is picked from a lookup.</summary>
    public partial class ExtendedDataGridLookupColumn : DataGridTextColumn, Microsoft.Windows.Controls.DataGridColumn { }

    /// <summary>A date column: shows the date, edits it with a date picker.</summary>
    public partial class ExtendedDataGridDatePickerColumn : DataGridBoundColumn, Microsoft.Windows.Controls.DataGridColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var text = new TextBlock();
            if (Binding != null) text.SetBinding(TextBlock.TextProperty, Binding);
            return text;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var picker = new DatePicker();
            if (Binding != null) picker.SetBinding(DatePicker.SelectedDateProperty, Binding);
            return picker;
        }
    }

    /// <summary>An image column: shows the image the binding gives.</summary>
    public partial class ExtendedDataGridImageColumn : DataGridBoundColumn, Microsoft.Windows.Controls.DataGridColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var image = new System.Windows.Controls.Image();
            if (Binding != null) image.SetBinding(System.Windows.Controls.Image.SourceProperty, Binding);
            return image;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) { return GenerateElement(cell, dataItem); }
    }

    /// <summary>A rich text box whose Text gives and sets its whole document as plain text.</summary>
    public partial class ExtendedRichTextBox : RichTextBox
    {
        public string Text
        {
            get { return new TextRange(Document.ContentStart, Document.ContentEnd).Text; }
            set { new TextRange(Document.ContentStart, Document.ContentEnd).Text = value ?? string.Empty; }
        }
    }

    /// <summary>Formats a number with the format given as converter parameter, and reads it back.</summary>
    public partial class FormatNumberConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var formattable = value as IFormattable;
            return formattable == null ? value : formattable.ToString(parameter as string, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (string.IsNullOrWhiteSpace(text)) return type == targetType && type.IsValueType ? Activator.CreateInstance(type) : null;
            return System.Convert.ChangeType(decimal.Parse(text, NumberStyles.Any, culture), type, culture);
        }
    }
}

namespace Lanlavik.Windows.Input
{
    /// <summary>An action offered to the user (a tree or menu entry): a header, a command, sub-actions.</summary>
    public partial class Action : Lanlavik.Windows.Input.Primitives.MenuActionBase
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(System.Windows.Input.ICommand), typeof(Action));

        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }
}
