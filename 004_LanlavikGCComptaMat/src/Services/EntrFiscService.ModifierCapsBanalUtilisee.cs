// Missing from the first commit, written from its caller (part 009 ParamService, which passes on the native world's change of
// a capsule setting of GCComptaMat.EntrFisc): the capsule kinds the domain's bonded warehouses use, set for all of them as
// part 014's ParamStockDAL sets a stock setting of the domain.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IEntrFiscService
    {
        [OperationContract]
        void ModifierCapsBanalUtilisee(bool capsBanalUtilisee, out BusinessResult businessResult);

        [OperationContract]
        void ModifierCapsBanacUtilisee(bool capsBanacUtilisee, out BusinessResult businessResult);

        [OperationContract]
        void ModifierCapsPersoUtilisee(bool capsPersoUtilisee, out BusinessResult businessResult);
    }

    public partial class EntrFiscService
    {
        public void ModifierCapsBanalUtilisee(bool capsBanalUtilisee, out BusinessResult businessResult)
        {
            businessResult = Modifier("UPDATE GCComptaMat.EntrFisc SET CapsBanalUtilisee = @VALEUR WHERE DomaineId = @DOMAINEID", capsBanalUtilisee);
        }

        public void ModifierCapsBanacUtilisee(bool capsBanacUtilisee, out BusinessResult businessResult)
        {
            businessResult = Modifier("UPDATE GCComptaMat.EntrFisc SET CapsBanacUtilisee = @VALEUR WHERE DomaineId = @DOMAINEID", capsBanacUtilisee);
        }

        public void ModifierCapsPersoUtilisee(bool capsPersoUtilisee, out BusinessResult businessResult)
        {
            businessResult = Modifier("UPDATE GCComptaMat.EntrFisc SET CapsPersoUtilisee = @VALEUR WHERE DomaineId = @DOMAINEID", capsPersoUtilisee);
        }

        private static BusinessResult Modifier(string sql, bool valeur)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VALEUR", valeur);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
    }
}
