using System.Windows.Controls;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Navigateur des écrans de saisie (placé en tête de l'écran par son XAML). Aucun fichier ne montre son contenu ni
    /// un membre que ses écrans appellent : il est écrit dans sa forme la plus simple, un contrôle sans contenu propre.
    /// </summary>
    public class NavigateurControl : UserControl
    {
    }
}
