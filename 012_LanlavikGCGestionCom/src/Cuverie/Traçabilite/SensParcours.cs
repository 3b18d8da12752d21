// Missing from the first commit, written from its caller (TraçabiliteRules, which walks towards the
// fathers for VersPere and towards the sons otherwise): the direction of a traceability traversal.
namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public enum SensParcours
    {
        VersPere,
        VersFils,
        // named by callers; no file shows its code. The traversal knows two directions (TraçabiliteRules: VersPere, else
        // towards the sons): these names stand for them. Descendant walks down the ascendance tree that its caller
        // (AnalyseService's calculated measures) builds, whose visitor reads each vat's fathers: towards the fathers.
        Descendant = VersPere,
        Filiation = VersFils,
        DescendanceIndirecte = VersFils,
        Decendant = VersFils,
        Ascendant = VersPere,
    }
}
