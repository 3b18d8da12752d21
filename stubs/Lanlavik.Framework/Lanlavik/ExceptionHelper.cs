// Stand-in for Lanlavik.ExceptionHelper.AfficherMessageSortieAppli (the maker's framework), which the till screens call on
// a state they cannot go on from: the message is shown, then the application stops.
using System;

namespace Lanlavik
{
    public static partial class ExceptionHelper
    {
        public static void AfficherMessageSortieAppli()
        {
            AfficherMessageSortieAppli(null);
        }

        public static void AfficherMessageSortieAppli(string message)
        {
            // no file shows the default text; chosen
            Lanlavik.Windows.DialogBox.Warning(string.IsNullOrEmpty(message) ? "Erreur inattendue : l'application va se fermer." : message);
            Environment.Exit(1);
        }
    }
}
