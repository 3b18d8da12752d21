using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.Common.Droits
{
    /// <summary>
    /// Classe pour manager les fonctions gérées par le FunctionManager d'Lanlavik.
    /// </summary>
    public static class FunctionManagerHelper
    {
        /// <summary>
        /// Méthode permettant de faire la mise à jour d'un fonction .
        /// </summary>
        /// <param name="aIdentifiantFonction">le nom de la fonction (= l'identifiant)</param>
        /// <param name="aEtatActivation">Boolean représentant l'état d'activation de la fonction (visible ou non)</param>
        public static void MiseAJourFonction(string aIdentifiantFonction, bool aEtatActivation)
        {
            // Only two states are produced here: Activation when enabled, None when not; no other
            // RightType is ever written by this helper.
            RightType rightType;

            if (aEtatActivation == true)
            {
                rightType = RightType.Activation;
            }
            else
            {
                rightType = RightType.None;
            }

            Function fonction = null;

            // Adds the function on first sight, otherwise overwrites its right type in place, so
            // repeated calls keep one entry per identifier and the last call wins.
            if (FunctionManager.Instance.ContainFunction(aIdentifiantFonction) == false)
            {
                fonction = new Function();
                fonction.Id = aIdentifiantFonction;
                fonction.RightType = rightType;
                FunctionManager.Instance.AddFunction(fonction);
            }
            else
            {
                fonction = FunctionManager.Instance.GetFunction(aIdentifiantFonction);
                fonction.RightType = rightType;
            }
        }

        /// <summary>
        /// Récupérer le type de droit sur la fonction.
        /// </summary>
        /// <param name="aIdentifiantFonction">Identifiant de la fonction.</param>
        /// <returns>Type de droit si la fonction a été trouvé, sinon null.</returns>
        public static RightType? GetFunctionRightType(string aIdentifiantFonction)
        {
            // Returns null for an identifier never registered, which callers must treat apart from
            // RightType.None.
            return FunctionManager.Instance.ContainFunction(aIdentifiantFonction)
                ? (RightType?)FunctionManager.Instance.GetFunction(aIdentifiantFonction).RightType
                : null;
        }
    }
}
