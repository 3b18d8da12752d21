// Missing from the first commit, written from its callers (LegendeDAL, LegendeRules): how full a container is.
// No file shows the codes: each member's code is its name. ContenuListeLookupFilterRules.ExtraireTypeRemplissage ORs the
// states into a set, so each is a bit of its own.
namespace Lanlavik.GC.Cuverie.Inventaire
{
    [System.Flags]
    public enum TypeRemplissageEnum
    {
        None = 0,
        Inconnu = 1,
        Vide = 2,
        EnVidange = 4,
        Plein = 8,
    }
}
