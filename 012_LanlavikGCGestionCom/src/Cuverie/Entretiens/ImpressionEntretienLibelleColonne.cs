// Missing from the first commit, written from its callers (part 006 ImpressionEntretienDAL and ImpressionEntretienService): the
// column names of the maintenance print's tables, as the DAL's SQL names them.
namespace Lanlavik.GC.Cuverie.Entretiens
{
    public static partial class ImpressionEntretienLibelleColonne
    {
        public static class ContenuEntretienColonne
        {
            public static readonly string EntretienId = "EntretienId";
            public static readonly string Destination = "Destination";
            public static readonly string ContenuId = "ContenuId";
            public static readonly string BatimentId = "BatimentId";
            public static readonly string MaterielId = "MaterielId";
            public static readonly string VolumePile = "VolumePile";
            public static readonly string NbBarrique = "NbBarrique";
            public static readonly string DernierEntretienLib = "DernierEntretienLib";
            public static readonly string DtDernierEntretien = "DtDernierEntretien";
            public static readonly string Rang = "Rang";
        }

        public static class OperationEntretienColonne
        {
            public static readonly string EntretienDetailId = "ENTRETIENDETAILID";
        }
    }
}
