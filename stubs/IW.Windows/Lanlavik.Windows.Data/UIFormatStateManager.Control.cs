// Stands in for the maker's layout-state manager made for a control of a form (Lanlavik.Windows.UIFormatStateManager(control),
// GetFormatState): the layout saved for one of the form's elements, found by its name in the layout of the form that holds
// the control (in the elements of the controls holding others too); a saved layout put into the one being loaded.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Windows
{
    public partial class UIFormatStateManager
    {
        /// <summary>The manager of the layout of the form holding this control.</summary>
        public UIFormatStateManager(FrameworkElement control)
        {
            DependencyObject courant = control;
            while (courant != null && !(courant is UIFormBase))
            {
                courant = LogicalTreeHelper.GetParent(courant) ?? (courant is Visual ? VisualTreeHelper.GetParent(courant) : null);
            }
            Form = courant as UIFormBase;
        }

        /// <summary>The saved layout of the element of this name, or null.</summary>
        public FormatStateElementBase GetFormatState(string name)
        {
            var main = Form != null && !ReferenceEquals(Form.FormatStateManager, this) ? Form.FormatStateManager.MainFormatState : MainFormatState;
            return main == null ? null : Chercher(main.FormatStates, name);
        }

        /// <summary>Puts the saved layout's elements into the layout being loaded, each replacing the element of its name.</summary>
        public static void UpdateFormatState(MainFormatState cible, MainFormatState source)
        {
            if (cible == null || source == null)
            {
                return;
            }
            foreach (var etat in source.FormatStates.Where(f => f != null))
            {
                cible.FormatStates.RemoveAll(f => f != null && f.Name == etat.Name);
                cible.FormatStates.Add(etat);
            }
        }

        private static FormatStateElementBase Chercher(IEnumerable<FormatStateElementBase> etats, string name)
        {
            foreach (var etat in etats ?? Enumerable.Empty<FormatStateElementBase>())
            {
                if (etat == null) continue;
                if (etat.Name == name) return etat;
                var conteneur = etat as ContentControlFormatState;
                var trouve = conteneur == null ? null : Chercher(conteneur.ChildrenFormatState, name);
                if (trouve != null) return trouve;
            }
            return null;
        }
    }
}
