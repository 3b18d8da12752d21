// GC's own code (Lanlavik GC client), missing from the first commit, written from its caller (part 015's
// SaisieTiersListModuleBase, the base of the third-party list screens): a UI entity of those screens holds the third
// party it edits (Tiers); the list module wraps each loaded third party in a new UI entity through it.
namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>A UI entity of a third-party list screen: the third party it edits.</summary>
    public interface ITiersUI<TEntity>
    {
        TEntity Tiers { get; set; }
    }
}
