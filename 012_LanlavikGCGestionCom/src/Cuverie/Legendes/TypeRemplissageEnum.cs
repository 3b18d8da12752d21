// Missing from the first commit, written from its callers (LegendeDAL, LegendeRules): how full a container is.
// No file shows the codes: each member's code is its name.
namespace Lanlavik.GC.Cuverie.Inventaire
{
    public enum TypeRemplissageEnum
    {
        None,
        Inconnu,
        Vide,
        EnVidange,
        Plein,
    }
}
