// Missing from the first commit: the GC's analysis of a SQL Server error raised by a command, which its DALs call
// in their catch blocks; the error becomes an error of the caller's business result, by its kind.
using System;
using System.Data.SqlClient;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public static partial class GcSqlExceptionHandler
    {
        /// <summary>SQL Server error numbers: a foreign key or check constraint violated, a duplicate key.</summary>
        private const int ErreurContrainte = 547, ErreurCleDupliquee = 2627, ErreurIndexUnique = 2601;

        /// <summary>First number of the errors that the database's own code raises (RAISERROR / THROW).</summary>
        private const int ErreurUtilisateur = 50000;

        /// <summary>Adds the error of ex to br: its kind by the SQL error number, the server's message as argument.</summary>
        public static void Analyze(Type source, SqlException ex, BusinessResult br)
        {
            if (ex.Number == ErreurContrainte)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.Constraint, BusinessErrorResCommon.SqlBusinessErreur.Constraint, ex.Message);
            }
            else if (ex.Number == ErreurCleDupliquee || ex.Number == ErreurIndexUnique)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.PrimaryKey, BusinessErrorResCommon.SqlBusinessErreur.PrimaryKey, ex.Message);
            }
            else if (ex.Number >= ErreurUtilisateur)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.CustomError, BusinessErrorResCommon.SqlBusinessErreur.CustomError, ex.Message);
            }
            else
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.Autre, BusinessErrorResCommon.SqlBusinessErreur.Autre, source.Name, ex.Message);
            }
        }
    }
}
