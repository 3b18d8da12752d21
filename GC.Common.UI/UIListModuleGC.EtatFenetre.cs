// GC's own code (GC.Common.UI), missing from the first commit, written from its callers (the third-party list screens:
// representatives, fiscal representatives, sellers, customs offices, collaborators, which override it): the window whose
// saved layout a list screen keeps, as for the item screens (UIItemModuleGC.GetInfosEtatFenetre).
namespace Lanlavik.GC.Common
{
    public abstract partial class UIListModuleGC<TEntity, TView>
    {
        /// <summary>The window (and company) of the saved state; null when the screen names none.</summary>
        protected virtual EtatFenetre GetInfosEtatFenetre { get { return null; } }
    }
}
