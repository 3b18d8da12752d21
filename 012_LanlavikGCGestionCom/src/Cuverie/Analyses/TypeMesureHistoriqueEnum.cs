// Missing from the first commit, written from its callers (part 013's Analyses rules, part 006's AnalyseDAL):
// where a history measure comes from. It is set in memory only (never read from or written to the database).
namespace Lanlavik.GC.Cuverie.Analyses
{
    public enum TypeMesureHistoriqueEnum
    {
        MesureFraiche,
        MesureAnterieure,
        MesureHistoriqueCalculee,
        Calculee,
        Factice,
    }
}
