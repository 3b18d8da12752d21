// Missing from the first commit, written from its caller (part 015's justification of the GC stock against the excise
// stock: an inventory's excise movement whose header has no detail line is a gap to report): whether the excise movement
// header exists in the domain with no detail line (GCComptaMat.MvtComptaMat / GCComptaMat.MvtComptaMatDetail).
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        [OperationContract]
        bool ExisteEnteteComptaMatSansDetail(Guid mvtComptaMatId, out BusinessResult businessResult);
    }

    public partial class MvtComptaMatService
    {
        /// <summary>True when the movement's header exists and none of its detail lines does.</summary>
        public bool ExisteEnteteComptaMatSansDetail(Guid mvtComptaMatId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            bool sansDetail = false;
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT CASE WHEN EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMat M WHERE M.DomaineId = @DOMAINEID AND M.Id = @MVTCOMPTAMATID"
                    + " AND NOT EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMatDetail MD WHERE MD.DomaineId = M.DomaineId AND MD.MvtComptaMatId = M.Id))"
                    + " THEN 1 ELSE 0 END"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MVTCOMPTAMATID", mvtComptaMatId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            sansDetail = Convert.ToInt32(lecteur[0]) == 1;
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return sansDetail;
        }
    }
}
