// Missing from the first commit, written from its callers (the customer, supplier, carrier and invoicing-company
// forms, which look up a named control placed inside their content control to reach its sub-controls): finds, under
// an element, the first element of the given type with the given name, through the visual tree and, for content not
// yet shown, the logical tree.
using System;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.GC.Common
{
    public static class GCExtendedVisualTreeHelper
    {
        /// <summary>The first element of type T named <paramref name="nom"/> under <paramref name="parent"/> (null when none).</summary>
        public static T TrouverElementParNom<T>(this DependencyObject parent, string nom) where T : FrameworkElement
        {
            if (parent == null)
                return null;
            int nombre = (parent is Visual) ? VisualTreeHelper.GetChildrenCount(parent) : 0;
            for (int i = 0; i < nombre; i++)
            {
                DependencyObject enfant = VisualTreeHelper.GetChild(parent, i);
                T trouve = Verifier<T>(enfant, nom) ?? TrouverElementParNom<T>(enfant, nom);
                if (trouve != null)
                    return trouve;
            }
            foreach (object enfantLogique in LogicalTreeHelper.GetChildren(parent))
            {
                DependencyObject enfant = enfantLogique as DependencyObject;
                if (enfant == null)
                    continue;
                T trouve = Verifier<T>(enfant, nom) ?? TrouverElementParNom<T>(enfant, nom);
                if (trouve != null)
                    return trouve;
            }
            return null;
        }

        private static T Verifier<T>(DependencyObject element, string nom) where T : FrameworkElement
        {
            T candidat = element as T;
            return (candidat != null && string.Equals(candidat.Name, nom, StringComparison.Ordinal)) ? candidat : null;
        }
    }
}
