// Stands in for the maker's IsEditingManagerHelper (Lanlavik.Windows.Controls, as the till mail settings' XAML names it
// with the IW.Windows controls' namespace): the attached property that says whether an element is being edited.
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    /// <summary>Attached: whether an element is being edited.</summary>
    public static partial class IsEditingManagerHelper
    {
        public static readonly DependencyProperty IsEditingProperty =
            DependencyProperty.RegisterAttached("IsEditing", typeof(bool), typeof(IsEditingManagerHelper));
        public static bool GetIsEditing(DependencyObject element) { return (bool)element.GetValue(IsEditingProperty); }
        public static void SetIsEditing(DependencyObject element, bool value) { element.SetValue(IsEditingProperty, value); }
    }
}
