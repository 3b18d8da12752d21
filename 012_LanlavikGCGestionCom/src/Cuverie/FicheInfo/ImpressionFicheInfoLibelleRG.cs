// Missing from the first commit, written from its caller (TempsPassageRules, which builds the
// passage-time table of the info sheet print): the column names of the print's tables. No file
// shows them; each is its name.
namespace Lanlavik.GC.Cuverie.FicheInfo.Impression
{
    public static partial class ImpressionFicheInfoLibelleRG
    {
        public static class TempsPassageColonneRG
        {
            public static readonly string TypeContenantCode = "TypeContenantCode";
            public static readonly string TypeContenantLib = "TypeContenantLib";
            public static readonly string NbJours = "NbJours";
            public static readonly string Pourcentage = "Pourcentage";
        }
    }
}
