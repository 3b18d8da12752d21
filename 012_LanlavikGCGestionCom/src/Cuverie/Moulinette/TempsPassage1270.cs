// Missing from the first commit, written from its callers (TempsPassageDAL1270, IContenuRules1270, TempsPassageRules1270),
// modelled on TempsPassage: the days a 1270 content spent in one kind of container.
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class TempsPassage1270
    {
        public TypeContenantEnum1270 TypeContenant { get; set; }
        public int NbreJours { get; set; }
    }
}
