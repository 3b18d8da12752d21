// Stands in for the maker's layout-state manager opened on a control of a form (Lanlavik.Windows.UIFormatStateManager(control),
// GetFormatState): the layout of the form that holds the control, and in it the saved state of one element, by its name.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Windows
{
    public partial class UIFormatStateManager
    {
        /// <summary>The manager of the form that holds the control (none when the control is not on a form).</summary>
        public UIFormatStateManager(FrameworkElement control)
            : this(FormeDe(control))
        {
        }

        /// <summary>The saved state of the element of that name in the layout of the form, or null.</summary>
        public FormatStateElementBase GetFormatState(string name)
        {
            MainFormatState layout = MainFormatState ?? (Form != null ? Form.FormatStateManager.MainFormatState : null);
            if (layout == null || layout.FormatStates == null)
            {
                return null;
            }
            return layout.FormatStates.FirstOrDefault(etat => etat != null && string.Equals(etat.Name, name, StringComparison.Ordinal));
        }

        private static UIFormBase FormeDe(FrameworkElement control)
        {
            DependencyObject element = control;
            while (element != null && !(element is UIFormBase))
            {
                element = VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element);
            }
            return element as UIFormBase;
        }
    }
}
