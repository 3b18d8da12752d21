// Stands in for more of the maker's WPF controls (Lanlavik.Windows.Controls and Lanlavik.Windows, assembly
// IW.Windows) that the screens' XAML places, with the properties and events the XAML sets: each derives
// from the nearest WPF control and behaves as it does; the settings are kept for the code that reads them.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    internal static class Dp
    {
        public static DependencyProperty Of<TOwner, T>(string name)
        {
            return DependencyProperty.Register(name, typeof(T), typeof(TOwner), new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        }
    }

    /// <summary>The lookup's settings: its list (columns, widths, filter, query) and the value chosen.</summary>
    public partial class Lookup
    {
        public static readonly DependencyProperty MinListWidthProperty = Dp.Of<Lookup, double>("MinListWidth");
        public static readonly DependencyProperty MaxListWidthProperty = Dp.Of<Lookup, double>("MaxListWidth");
        public static readonly DependencyProperty MinListDropDownHeightProperty = Dp.Of<Lookup, double>("MinListDropDownHeight");
        public static readonly DependencyProperty FocusOnSelectedItemProperty = Dp.Of<Lookup, bool>("FocusOnSelectedItem");
        public static readonly DependencyProperty FilterProperty = Dp.Of<Lookup, object>("Filter");
        public static readonly DependencyProperty QueryProperty = Dp.Of<Lookup, object>("Query");
        public static readonly DependencyProperty ColumnNameToDisplayWhenEmptyProperty = Dp.Of<Lookup, string>("ColumnNameToDisplayWhenEmpty");
        public static readonly DependencyProperty ColumnsDefinitionProperty = Dp.Of<Lookup, string>("ColumnsDefinition");
        public static readonly DependencyProperty AutoCompleteColumnNameProperty = Dp.Of<Lookup, string>("AutoCompleteColumnName");
        public static readonly DependencyProperty DisplayModeProperty = Dp.Of<Lookup, string>("DisplayMode");
        public static readonly DependencyProperty DisplayFieldProperty = Dp.Of<Lookup, string>("DisplayField");
        public static readonly DependencyProperty RaiseControlErrorEventProperty = Dp.Of<Lookup, bool>("RaiseControlErrorEvent");
        public static readonly DependencyProperty ThemeProperty = Dp.Of<Lookup, string>("Theme");
        public static readonly DependencyProperty SelectedTextProperty = Dp.Of<Lookup, string>("SelectedText");
        public static readonly DependencyProperty ValueProperty = Dp.Of<Lookup, object>("Value");
        public static readonly DependencyProperty SelectedValueProperty = Dp.Of<Lookup, object>("SelectedValue");
        public static readonly DependencyProperty DataPropertyNameProperty = Dp.Of<Lookup, string>("DataPropertyName");
        public static readonly DependencyProperty DelaiProperty = Dp.Of<Lookup, int>("Delai");

        public double MinListWidth { get { return (double)GetValue(MinListWidthProperty); } set { SetValue(MinListWidthProperty, value); } }
        public double MaxListWidth { get { return (double)GetValue(MaxListWidthProperty); } set { SetValue(MaxListWidthProperty, value); } }
        public double MinListDropDownHeight { get { return (double)GetValue(MinListDropDownHeightProperty); } set { SetValue(MinListDropDownHeightProperty, value); } }
        public bool FocusOnSelectedItem { get { return (bool)GetValue(FocusOnSelectedItemProperty); } set { SetValue(FocusOnSelectedItemProperty, value); } }
        public object Filter { get { return GetValue(FilterProperty); } set { SetValue(FilterProperty, value); } }
        public object Query { get { return GetValue(QueryProperty); } set { SetValue(QueryProperty, value); } }
        public string ColumnNameToDisplayWhenEmpty { get { return (string)GetValue(ColumnNameToDisplayWhenEmptyProperty); } set { SetValue(ColumnNameToDisplayWhenEmptyProperty, value); } }
        public string ColumnsDefinition { get { return (string)GetValue(ColumnsDefinitionProperty); } set { SetValue(ColumnsDefinitionProperty, value); } }
        public string AutoCompleteColumnName { get { return (string)GetValue(AutoCompleteColumnNameProperty); } set { SetValue(AutoCompleteColumnNameProperty, value); } }
        public string DisplayMode { get { return (string)GetValue(DisplayModeProperty); } set { SetValue(DisplayModeProperty, value); } }
        public string DisplayField { get { return (string)GetValue(DisplayFieldProperty); } set { SetValue(DisplayFieldProperty, value); } }
        public bool RaiseControlErrorEvent { get { return (bool)GetValue(RaiseControlErrorEventProperty); } set { SetValue(RaiseControlErrorEventProperty, value); } }
        public string Theme { get { return (string)GetValue(ThemeProperty); } set { SetValue(ThemeProperty, value); } }
        public string SelectedText { get { return (string)GetValue(SelectedTextProperty); } set { SetValue(SelectedTextProperty, value); } }
        public object Value { get { return GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public object SelectedValue { get { return GetValue(SelectedValueProperty); } set { SetValue(SelectedValueProperty, value); } }
        public string DataPropertyName { get { return (string)GetValue(DataPropertyNameProperty); } set { SetValue(DataPropertyNameProperty, value); } }
        public int Delai { get { return (int)GetValue(DelaiProperty); } set { SetValue(DelaiProperty, value); } }

        /// <summary>Raised when the choice is confirmed (the text left).</summary>
        public event EventHandler Commited;
        /// <summary>Raised before the list shows; cancelling keeps it closed.</summary>
        public event CancelEventHandler Showing;

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            var handler = Commited;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>Asks the Showing handlers whether the list may show.</summary>
        public bool CanShowList()
        {
            var e = new CancelEventArgs();
            var handler = Showing;
            if (handler != null) handler(this, e);
            return !e.Cancel;
        }
    }

    /// <summary>The columns' description of the data they show (the data table, element and type), as the grids' XAML gives it.</summary>
    public partial class ExtendedDataGridTextColumn
    {
        public int DataTableId { get; set; }
        public string ElementName { get; set; }
        public string Type { get; set; }
        public int MaxLength { get; set; }
        public int MinLength { get; set; }
        public string StringFormat { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
    }

    public partial class ExtendedDataGridCheckBoxColumn
    {
        public int DataTableId { get; set; }
        public string ElementName { get; set; }
        public string Type { get; set; }
    }

    public partial class ExtendedDataGridLookupColumn
    {
        /// <summary>The lookup module that gives the choices, named by its type's name.</summary>
        public string LookupModuleType { get; set; }
        public string PropertyPath { get; set; }
    }

    public partial class PreviousDataValueCopyingEventArgs : CancelEventArgs { }

    public partial class ExtendedDataGrid
    {
        public bool ColumnHeaderToolTipError { get; set; }
        public int ColumnHeaderToolTipTableId { get; set; }
        public bool RowErrorEnabled { get; set; }

        /// <summary>Raised once the grid is sorted on a column.</summary>
        public event EventHandler<Microsoft.Windows.Controls.DataGridColumnEventArgs> Sorted;
        /// <summary>Raised before the value of the previous row is copied into the current cell.</summary>
        public event EventHandler<PreviousDataValueCopyingEventArgs> PreviousDataValueCopying;

        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            base.OnSorting(eventArgs);
            var handler = Sorted;
            if (handler != null) handler(this, new Microsoft.Windows.Controls.DataGridColumnEventArgs(eventArgs.Column));
        }
    }

    public partial class IncrementRoutedEventArgs : RoutedEventArgs
    {
        public IncrementRoutedEventArgs(RoutedEvent routedEvent, int increment) : base(routedEvent) { Increment = increment; }
        public int Increment { get; private set; }
    }

    public delegate void IncrementRoutedEventHandler(object sender, IncrementRoutedEventArgs e);

    /// <summary>A text box whose value steps up or down (the Up and Down keys raise Increment).</summary>
    public partial class ExtendedTextBox
    {
        public static readonly RoutedEvent IncrementEvent = EventManager.RegisterRoutedEvent("Increment", RoutingStrategy.Bubble, typeof(IncrementRoutedEventHandler), typeof(ExtendedTextBox));

        public event IncrementRoutedEventHandler Increment { add { AddHandler(IncrementEvent, value); } remove { RemoveHandler(IncrementEvent, value); } }

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Down)
                RaiseEvent(new IncrementRoutedEventArgs(IncrementEvent, e.Key == System.Windows.Input.Key.Up ? 1 : -1));
        }
    }

    public partial class ExtendedGroupBox
    {
        public static readonly DependencyProperty HeaderVisibilityProperty = Dp.Of<ExtendedGroupBox, Visibility>("HeaderVisibility");
        public Visibility HeaderVisibility { get { return (Visibility)GetValue(HeaderVisibilityProperty); } set { SetValue(HeaderVisibilityProperty, value); } }
    }

    /// <summary>Attached: a cell's alignment in its table column (the cell's own HorizontalAlignment).</summary>
    public partial class TablePanel
    {
        public static HorizontalAlignment GetHorizontalAlignment(DependencyObject element) { return (HorizontalAlignment)element.GetValue(FrameworkElement.HorizontalAlignmentProperty); }
        public static void SetHorizontalAlignment(DependencyObject element, HorizontalAlignment value) { element.SetValue(FrameworkElement.HorizontalAlignmentProperty, value); }
    }

    /// <summary>Shows the data of a master (and its detail) table: its children (the master's list, then the detail)
    /// are laid out side by side, the last one filling the rest.</summary>
    [System.Windows.Markup.ContentProperty("Children")]
    public partial class DisplayDataControl : ContentControl
    {
        private readonly DockPanel _panel = new DockPanel();
        public DisplayDataControl() { Content = _panel; }
        public UIElementCollection Children { get { return _panel.Children; } }
        public object Master { get; set; }
        public object Detail { get; set; }
    }

    /// <summary>Shows the items of a list with a template.</summary>
    public partial class DisplayDataItemsControl : ItemsControl
    {
        private readonly System.Collections.ObjectModel.Collection<object> _columns = new System.Collections.ObjectModel.Collection<object>();
        public System.Collections.ObjectModel.Collection<object> Columns { get { return _columns; } }
    }

    /// <summary>The place of a lookup's content (its filters and its list).</summary>
    public partial class UIFormLookupControl : ContentControl { }

    /// <summary>The search button of a lookup or list.</summary>
    public partial class QueryControl : Button { }

    public partial class SearchControl : Control { }

    public partial class WizardControl : ItemsControl { }
    public partial class WizardPage : ContentControl { }

    /// <summary>A group of columns of an extended grid (a header over several columns).</summary>
    public partial class ExtendedDataGridColumnGroup : FrameworkContentElement { }
}

namespace Lanlavik.Windows
{
    /// <summary>Attached: the right that governs a part of a screen.</summary>
    public static partial class UIPart
    {
        public static readonly DependencyProperty RightTypeProperty =
            DependencyProperty.RegisterAttached("RightType", typeof(object), typeof(UIPart));
        public static object GetRightType(DependencyObject element) { return element.GetValue(RightTypeProperty); }
        public static void SetRightType(DependencyObject element, object value) { element.SetValue(RightTypeProperty, value); }
    }
}

namespace Lanlavik.Windows.Controls
{
    /// <summary>The base of a lookup's screen (its DataContext is the lookup module); OnClose runs when it closes (is unloaded).</summary>
    public partial class UIFormLookupContainerBase : UIControl
    {
        public UIFormLookupContainerBase() { Unloaded += (s, e) => OnClose(); }

        protected virtual void OnClose() { }
    }
}
