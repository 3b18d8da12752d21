// Missing from the first commit, written from its caller (ContenantListeLookupFilterRules1270), modelled on
// FiltreGroupeContenantEnum: which container groups a selection of 1270 containers takes. No file shows the codes.
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum FiltreGroupeContenantEnum1270
    {
        Aucun,
        ContenantsSansGroupes,
        AvecGroupe,
    }
}
