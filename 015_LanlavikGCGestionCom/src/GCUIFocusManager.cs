// Missing from the first commit, written from its callers (the third-party screens of part 015: the customer/supplier
// billing and contact tabs, the representatives, fiscal representatives and carriers, the campaign entry): puts the
// keyboard focus on the input element of that name inside a container (found in the container's name scope, else by
// walking its visual tree).
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanlavik.GC.GestionCom
{
    public static class GCUIFocusManager
    {
        /// <summary>Gives the focus to the input element of that name inside the container; false when none takes it.</summary>
        public static bool DonnerFocusSurIInputElementAPartirDeSonNom(FrameworkElement conteneur, string nom)
        {
            if (conteneur == null || string.IsNullOrEmpty(nom))
            {
                return false;
            }
            var element = (conteneur.FindName(nom) ?? ChercherParNom(conteneur, nom)) as IInputElement;
            if (element == null)
            {
                return false;
            }
            var focusable = element as UIElement;
            if (focusable != null && !focusable.Focus())
            {
                return false;
            }
            Keyboard.Focus(element);
            return true;
        }

        private static DependencyObject ChercherParNom(DependencyObject parent, string nom)
        {
            int nombre = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < nombre; i++)
            {
                var enfant = VisualTreeHelper.GetChild(parent, i);
                var element = enfant as FrameworkElement;
                if (element != null && element.Name == nom)
                {
                    return enfant;
                }
                var trouve = ChercherParNom(enfant, nom);
                if (trouve != null)
                {
                    return trouve;
                }
            }
            return null;
        }
    }
}
