// Stands in for the maker's UIFormManager (Lanlavik.Windows.Controls, as the till mail settings' XAML names it with the
// IW.Windows controls' namespace): the attached property that marks the panel holding a form's details.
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
}
