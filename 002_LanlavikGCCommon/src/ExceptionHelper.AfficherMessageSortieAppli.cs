namespace Lanlavik.GC.Common
{
    public static partial class ExceptionHelper
    {
        /// <summary>
        /// Sur un état dont un écran ne peut pas repartir (l'assistant d'inventaire de démarrage sans contexte), montre le
        /// message puis arrête l'application, comme le fait la méthode du même nom du framework.
        /// </summary>
        /// <param name="message">Le message montré.</param>
        public static void AfficherMessageSortieAppli(string message)
        {
            Lanlavik.ExceptionHelper.AfficherMessageSortieAppli(message);
        }

        /// <summary>
        /// Le même arrêt, avec le message par défaut du framework (l'ordre de fabrication dont l'état ne permet pas de
        /// continuer, l'expédition sans paramètres EDI de la société).
        /// </summary>
        public static void AfficherMessageSortieAppli()
        {
            Lanlavik.ExceptionHelper.AfficherMessageSortieAppli();
        }
    }
}
