// Missing from the first commit, written from its callers (the 1270 DALs EcartDAL1270, InterventionDAL1270, LotVendangeDAL1270):
// the analysis of a SQL Server error met while reading the 1270 database; same job as GcSqlExceptionHandler.Analyze, whose
// rules it applies.
using System;
using System.Data.SqlClient;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Moulinette
{
    public static class GcSqlExceptionHandler1270
    {
        public static void Analyze(Type source, SqlException ex, BusinessResult br)
        {
            GcSqlExceptionHandler.Analyze(source, ex, br);
        }
    }
}
