// Missing from the first commit, written from its callers (the screens of part 015 that keep a window state through
// EtatFenetreManager / EtatFenetreManagerModule, GC.Common.UI). No file shows the values: they follow the names.
namespace Lanlavik.GC.Common
{
    /// <summary>
    /// What a window state holds: the entries of the window (EtatFenetre.ZoneDeSaisie) always; its layout
    /// (EtatFenetre.FormatVisuel) too, but for ParametreCriteres, which keeps the criteria only.
    /// </summary>
    public enum EtatFenetreContenuSauvegarde
    {
        /// <summary>The entries and the layout of the window.</summary>
        EtatFenetre,
        /// <summary>The filter entries and the layout of the list.</summary>
        SaisieFiltre,
        /// <summary>The criteria only.</summary>
        ParametreCriteres,
        /// <summary>The entries and the layout of a lookup.</summary>
        BricksConc,
        /// <summary>The entries and the layout chosen by the user.</summary>
        CategorieGenerieUtilisateur,
    }
}
