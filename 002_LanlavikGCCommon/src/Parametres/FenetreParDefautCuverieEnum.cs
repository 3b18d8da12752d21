using System;

namespace Lanlavik.GC.Common.Parametres
{
    /// <summary>
    /// Définit la fenêtre associée à la CUVERIE par défaut
    /// </summary>
    public enum FenetreParDefautCuverieEnum
    {
        /// <summary>
        /// Zero means no default window is opened for the cellar.
        /// </summary>
        None = 0,
        InventaireListe = 1,
        InventairePlan = 2,
    }
}
