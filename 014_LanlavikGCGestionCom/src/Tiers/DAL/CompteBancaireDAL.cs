using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Data access of the bank directory: the BIC of a bank code and branch code.
    /// The table [CFGIP].[Banque] and its columns CodeBanque, CodeGuichet, CodeBic are chosen here (no file shows the
    /// bank directory's table).
    /// </summary>
    public static class CompteBancaireDAL
    {
        private const string RequeteCodeBic =
            "SELECT TOP 1 B.CodeBic FROM [CFGIP].[Banque] B WHERE B.CodeBanque = @CODEBANQUE AND (B.CodeGuichet = @CODEGUICHET OR B.CodeGuichet IS NULL) " +
            "ORDER BY CASE WHEN B.CodeGuichet IS NULL THEN 1 ELSE 0 END";

        /// <summary>The BIC of the bank and branch (the bank's own when the branch has none); null when none is known.</summary>
        public static BusinessResult<string> DonnerCodeBic(string codeBanque, string codeGuichet)
        {
            var result = new BusinessResult<string>();
            using (var session = new GCDataAccessSession(result, typeof(CompteBancaireDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(RequeteCodeBic))
                {
                    command.SetParam("CODEBANQUE", codeBanque);
                    command.SetParam("CODEGUICHET", codeGuichet);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result.Value = reader.GetStringValue("CodeBic");
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
    }
}
