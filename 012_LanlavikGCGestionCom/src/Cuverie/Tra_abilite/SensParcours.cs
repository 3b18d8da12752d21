// Missing from the first commit, written from its caller (TraçabiliteRules, which walks towards the
// fathers for VersPere and towards the sons otherwise): the direction of a traceability traversal.
namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public enum SensParcours
    {
        VersPere,
        VersFils,
        // named by callers; no file shows its code. The traversal knows two directions (TraçabiliteRules: VersPere, else
        // towards the sons): these names stand for them.
        Descendant = VersFils,
        Filiation = VersFils,
        DescendanceIndirecte = VersFils,
        Decendant = VersFils,
        Ascendant = VersPere,
    }
}
