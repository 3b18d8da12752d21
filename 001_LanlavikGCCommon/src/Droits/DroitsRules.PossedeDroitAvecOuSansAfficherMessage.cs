// GC's own code, written from its callers (the till ticket's properties, which ask a right while the screen reads its bindings):
// the right asked with one argument is asked silently, as PossedeDroitAvecOuSansAfficherMessage(id, false).
namespace Lanlavik.GC.Common.Droits
{
    public static partial class DroitsRules
    {
        /// <summary>Whether the user holds the right of this feature, without showing a refusal.</summary>
        public static bool PossedeDroitAvecOuSansAfficherMessage(string identifiantFonctionnalite)
        {
            return PossedeDroitAvecOuSansAfficherMessage(identifiantFonctionnalite, false);
        }
    }
}
