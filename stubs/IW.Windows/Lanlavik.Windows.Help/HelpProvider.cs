// Stands in for the maker's help provider (Lanlavik.Windows.Help.HelpProvider): the help key attached to an element,
// which the help window opens on (no help window here).
using System.Windows;

namespace Lanlavik.Windows.Help
{
    public static class HelpProvider
    {
        public static readonly DependencyProperty HelpStringProperty = DependencyProperty.RegisterAttached("HelpString", typeof(string), typeof(HelpProvider));

        public static void SetHelpString(DependencyObject element, string value) { element.SetValue(HelpStringProperty, value); }

        public static string GetHelpString(DependencyObject element) { return (string)element.GetValue(HelpStringProperty); }
    }
}
