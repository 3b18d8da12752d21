// Stands in for the maker's form manager (Lanlavik.Windows.Controls.UIFormManager, where XAML reads it through the
// Lanlavik.Windows.Controls namespace): the attached property that marks the panel holding a form's details; and the
// attached property that tells whether an element is being edited (IsEditingManagerHelper, read there too).
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    /// <summary>Attached: marks the panel that holds a form's details.</summary>
    public static partial class UIFormManager
    {
        public static readonly DependencyProperty DetailPanelProperty =
            DependencyProperty.RegisterAttached("DetailPanel", typeof(bool), typeof(UIFormManager));
        public static bool GetDetailPanel(DependencyObject element) { return (bool)element.GetValue(DetailPanelProperty); }
        public static void SetDetailPanel(DependencyObject element, bool value) { element.SetValue(DetailPanelProperty, value); }
    }

    /// <summary>Attached: whether an element is being edited.</summary>
    public static partial class IsEditingManagerHelper
    {
        public static readonly DependencyProperty IsEditingProperty =
            DependencyProperty.RegisterAttached("IsEditing", typeof(bool), typeof(IsEditingManagerHelper));
        public static bool GetIsEditing(DependencyObject element) { return (bool)element.GetValue(IsEditingProperty); }
        public static void SetIsEditing(DependencyObject element, bool value) { element.SetValue(IsEditingProperty, value); }
    }
}
