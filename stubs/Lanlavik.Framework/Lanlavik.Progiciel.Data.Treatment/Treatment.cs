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
        // Other names the callers give the same states: a treatment under way, a treatment failed.
        Running = InProgress,
        Treating = InProgress,
        TraitementEnCours = InProgress,
        Erreur = Error,
        // (till) a treatment stopped because another holds what it needs (a till session already open).
        BlockedTreatment,
        // (history purge) a step not yet started: NotStarted under another name.
        Waiting = NotStarted,
    }
}
