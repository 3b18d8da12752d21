using Lanlavik.Data;
using Lanlavik.Windows.Data;
using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Centralise les appels permettant d'afficher de manière unifiée les erreurs liées aux gestions des erreurs.
    /// </summary>
    public static class AffichageErreurs
    {
        #region Méthodes statiques

        /// <summary>
        /// Affiche les erreurs contenues dans le résultat. Si le résultat ne contient pas d'erreur, rien ne se déclenche.
        /// </summary>
        /// <param name="gestionErreurs">Contient la liste des erreurs à afficher.</param>
        public static void Afficher(BusinessResult gestionErreurs)
        {
            // This is the one place where business violations are shown, so every screen displays
            // them the same way.
            UIBusinessResultHelper.ShowViolations(gestionErreurs, false);
        }

        #endregion
    }
}
