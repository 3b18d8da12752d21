// Missing from the first commit, written from its caller (ParamTraçabiliteRules): how a traceability
// search is drawn. No file shows other kinds.
namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public enum ModeGraphiqueTraçabiliteEnum
    {
        Histories,
    }
}
