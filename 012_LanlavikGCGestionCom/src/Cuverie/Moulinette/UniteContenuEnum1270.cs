// Missing from the first commit, written from its caller (ConversionQuantiteUnite1270): the unit in which the 1270 settings show
// quantities of content. No file shows the members' codes: their names stand as codes.
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum UniteContenuEnum1270
    {
        Litre,
        Hectolitre,
    }
}
