// Named by part 006's ImportHistoriqueStreamingService: the files of the history import's file set. No file shows their names;
// chosen in the form of the other Cuverie import files (TypeContenant.cs).
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static class ImportHistorique
    {
        public static readonly string NomFichierAnalyses = "ANALYSES.CSV";
        public static readonly string NomFichierFermentations = "FERMENTATIONS.CSV";
    }
}
