// Stands in for the maker's Lanlavik.Windows.BindingHelper: the value being typed in the focused field is pushed into
// its bound source (as when the field loses the focus), so a command run from the keyboard sees it; it tells whether the
// values pushed were all taken (no binding of the field left in validation error).
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Lanlavik.Windows
{
    public static partial class BindingHelper
    {
        public static bool UpdateSourceFromFocusedElement()
        {
            var element = Keyboard.FocusedElement as DependencyObject;
            if (element == null) return true;
            bool pris = true;
            var valeurs = element.GetLocalValueEnumerator();
            while (valeurs.MoveNext())
            {
                var expression = BindingOperations.GetBindingExpressionBase(element, valeurs.Current.Property);
                if (expression != null)
                {
                    expression.UpdateSource();
                    if (expression.HasError) pris = false;
                }
            }
            return pris;
        }
    }
}
