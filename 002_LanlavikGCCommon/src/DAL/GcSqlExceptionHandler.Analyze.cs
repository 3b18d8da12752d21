// Members of the GC's SQL error analysis called by the 1270 DALs of part 006 (src/Moulinette): the analysis recorded in the
// violations of one entity's result, and that of a refused deletion (the row named, or the constraints left to the caller).
using System;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Common
{
    public static partial class GcSqlExceptionHandler
    {
        /// <summary>Analyze, the errors going to violations (those of an entity of br).</summary>
        public static void Analyze(Type source, SqlException ex, BusinessResult br, RuleViolationCollection violations)
        {
            BusinessResult analyse = new BusinessResult();
            Analyze(source, ex, analyse);
            violations.Merge(analyse.Violations);
        }

        /// <summary>A deletion refused by a reference names the row (schema.table, id); other errors go to Analyze.</summary>
        public static void AnalyzeDelete(Type source, SqlException ex, Connect connexion, string schema, string table, Guid id, BusinessResult br)
        {
            if (ex.Number == ErreurContrainte)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey, BusinessErrorResCommon.SqlBusinessErreur.ForeignKey, schema + "." + table, id);
            }
            else
            {
                Analyze(source, ex, br);
            }
        }

        /// <summary>True for a deletion refused by a reference, which the caller analyses itself; other errors go to Analyze.</summary>
        public static bool AnalyzeDeleteWithoutConstraintsAnalysis(Type source, SqlException ex, BusinessResult br, RuleViolationCollection violations)
        {
            if (ex.Number == ErreurContrainte)
            {
                return true;
            }
            Analyze(source, ex, br, violations);
            return false;
        }
    }
}
