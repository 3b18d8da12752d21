// Missing from the first commit, written from its caller (part 014 MisesBtService, which finds the fermentation stage among the
// cellar's stages by its system data id): the system data id of the fermentation stage (no file shows this value; chosen).
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static class Stade
    {
        public const string Fermentation = "FERMENTATION";
    }
}
