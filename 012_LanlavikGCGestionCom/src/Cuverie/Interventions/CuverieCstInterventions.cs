// Missing from the first commit, written from their callers (MvtDetailRules, EcartRules): how a moved content is
// described in an intervention's text: container code, quantity and unit label ({0} {1} {2}), items joined by a separator.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static class ChainesDeFormat
    {
        public static readonly string DESCRIPTION_INTERVENTION_CONTENANT = "{0} ({1} {2})";
    }

    public static class Separateurs
    {
        public static readonly string SEPARATEUR_LISTE = ", ";
    }
}
