// Missing from the first commit, written from its callers (the screens of part 015 that keep a window state through
// EtatFenetreManager / EtatFenetreManagerModule, GC.Common.UI). No file shows the values: they follow the names.
namespace Lanlavik.GC.Common
{
    /// <summary>
    /// When a window state is stored: only when the user saves a filter (Filtre), or also each time the window hands
    /// over its state (on close) for the other modes.
    /// </summary>
    public enum EtatFenetreModeSauvegarde
    {
        /// <summary>Named filters, saved by the user's command only.</summary>
        Filtre,
        /// <summary>The state last left, stored each time the window closes.</summary>
        DernierEtatSauvegarde,
        /// <summary>The state of the window, stored on close when it was edited.</summary>
        FenetreCourante,
        /// <summary>The state of the application's window, stored on close when it was edited.</summary>
        ApplicationInstance,
        /// <summary>The state of an entity's window (a lookup), stored on close when it was edited.</summary>
        Entity,
    }
}
