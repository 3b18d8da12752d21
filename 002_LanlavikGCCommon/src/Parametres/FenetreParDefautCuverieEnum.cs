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
        // The windows that part 006's ParamGeneralDAL maps the stored codes 0, 1 and 2 to (no file shows these
        // members' own values).
        Bilan = 3,
        Statistiques = 4,
        BilanParCuve = 5,
    }
}
