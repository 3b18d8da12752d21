// Missing from the first commit, written from its caller (part 014 RegistreCaveDAL, cellar-register export): the SQL
// expression telling whether the country of alias belongs to the European Union on the date of dateSql (1 or 0), after
// PaysRules.EstPaysUE: joined on or before that day and not left by then. No file shows the country columns: chosen after the
// members of Pays (DateEntreeUE, DatesortieUE).
namespace Lanlavik.GC.Common.DAL
{
    public static partial class SQLHelperGC
    {
        public static string ConstruireAppelObtentionAppartenanceUE(string alias, string dateSql)
        {
            return string.Format("CASE WHEN {0}.DateEntreeUE IS NOT NULL AND CAST({0}.DateEntreeUE AS DATE) <= CAST({1} AS DATE)"
                + " AND ({0}.DatesortieUE IS NULL OR CAST({1} AS DATE) < CAST({0}.DatesortieUE AS DATE)) THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END", alias, dateSql);
        }
    }
}
