// Stands in for the maker's form regions (Lanlavik.Windows.UIFormRegion, which the GC's XAML names under
// http://Lanlavik.GC/schema/2007/xaml/presentation): the element a form's XAML places in its Details region is what the
// form shows.
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows
{
    public static class UIFormRegion
    {
        public static readonly DependencyProperty DetailsProperty = DependencyProperty.RegisterAttached(
            "Details", typeof(object), typeof(UIFormRegion), new PropertyMetadata(null, DetailsChanged));

        public static object GetDetails(DependencyObject element) { return element.GetValue(DetailsProperty); }

        public static void SetDetails(DependencyObject element, object value) { element.SetValue(DetailsProperty, value); }

        private static void DetailsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var form = d as ContentControl;
            if (form != null) form.Content = e.NewValue;
        }
    }
}
