// Stands in for the maker's Lanlavik.Windows.BindingHelper: the value being typed in the focused field is pushed into
// its bound source (as when the field loses the focus), so a command run from the keyboard sees it.
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Lanlavik.Windows
{
    public static partial class BindingHelper
    {
        public static void UpdateSourceFromFocusedElement()
        {
            var element = Keyboard.FocusedElement as DependencyObject;
            if (element == null) return;
            var valeurs = element.GetLocalValueEnumerator();
            while (valeurs.MoveNext())
            {
                var expression = BindingOperations.GetBindingExpressionBase(element, valeurs.Current.Property);
                if (expression != null) expression.UpdateSource();
            }
        }
    }
}
