// Stand-in for the maker's framework (Lanlavik.Progiciel.Data.Treatment): the state of a long
// treatment and of each of its steps.
namespace Lanlavik.Progiciel.Data.Treatment
{
    public enum TreatmentState
    {
        NotStarted,
        InProgress,
        Done,
        Error,
        // named by callers; no file shows its code
        Running,
        Treating,
        // named by callers (PurgeParadoxInteropService); no file shows its code
        TraitementEnCours,
        Erreur,
    }
}
