// Missing from the first commit, written from its caller (TraçabiliteRules, which walks towards the
// fathers for VersPere and towards the sons otherwise): the direction of a traceability traversal.
namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public enum SensParcours
    {
        VersPere,
        VersFils,
    }
}
