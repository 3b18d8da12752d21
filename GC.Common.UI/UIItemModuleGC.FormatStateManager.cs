using Lanlavik.Windows.Behavior.FormatState;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// État de fenêtre d'un écran GC : la fenêtre (et la société) dont l'écran garde la disposition, et le gestionnaire
    /// de disposition de la fiche qui le montre, une fois que la fiche l'a donné.
    /// </summary>
    public abstract partial class UIItemModuleGC<TEntity, TView>
    {
        protected FormatStateManager _formatStateManager;

        /// <summary>La fenêtre et la société de l'état gardé ; null quand l'écran n'en désigne aucun.</summary>
        protected virtual EtatFenetre GetInfosEtatFenetre { get { return null; } }
    }
}
