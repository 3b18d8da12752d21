// Missing from the first commit, written from its caller (part 006 ImpressionInterventionDAL): the names of the print's columns
// that the code fills after the query (the degorging table's loss volume, a column of its SQL).
namespace Lanlavik.GC.Cuverie.Interventions.Impression
{
    public static class ImpressionInterventionLibelleColonne
    {
        public static class DegorgementColonne
        {
            public const string PerteVol = "PerteVol";
        }
    }
}
