// Missing from the first commit, written from its callers (LegendeDAL, LegendeRules): what a container is used for.
// No file shows the codes: each member's code is its name.
namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum UtilisationContenantEnum
    {
        Vide,
        Stockage,
        Vinification,
        StockageEtVinification,
    }
}
