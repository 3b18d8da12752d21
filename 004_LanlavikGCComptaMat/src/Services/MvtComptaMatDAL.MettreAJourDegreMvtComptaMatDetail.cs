// Missing from the first commit, written from its caller (part 006 InterventionService.MettreAJourDegreMvtComptaMatDetail: an
// analysis gives the alcohol degree of the entry's lines).
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations.DAL
{
    public static partial class MvtComptaMatDAL
    {
        /// <summary>Writes the degree of one line of a movement (GCComptaMat.MvtComptaMatDetail.Degre).</summary>
        public static BusinessResult MettreAJourDegreMvtComptaMatDetail(Guid mvtComptaMatDetailId, double degre)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "UPDATE GCComptaMat.MvtComptaMatDetail SET Degre = @DEGRE WHERE DomaineId = @DOMAINEID AND Id = @MVTCOMPTAMATDETAILID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MVTCOMPTAMATDETAILID", mvtComptaMatDetailId);
                    command.SetParam("DEGRE", degre);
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
