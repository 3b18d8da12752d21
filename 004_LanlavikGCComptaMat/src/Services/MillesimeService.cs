// Missing from the first commit, written from its caller (009's MillesimeInteropService): the vintages saved as
// added/changed/removed lists in one transaction (the contract's read is in IMillesimeService.cs).
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IMillesimeService
    {
        [OperationContract]
        void SauverMillesimes(List<Millesime> millesimesAjoutes, List<Millesime> millesimesModifies, List<Millesime> millesimesSupprimes, out BusinessResult businessResult);
    }

    public partial class MillesimeService
    {
        public void SauverMillesimes(List<Millesime> millesimesAjoutes, List<Millesime> millesimesModifies, List<Millesime> millesimesSupprimes, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(MillesimeService)))
            {
                foreach (Millesime millesime in millesimesSupprimes)
                {
                    Executer(session, "DELETE FROM GCComptaMat.Millesime WHERE DomaineId = @DOMAINEID AND Id = @ID", millesime);
                }
                foreach (Millesime millesime in millesimesModifies)
                {
                    Executer(session, "UPDATE GCComptaMat.Millesime SET Code = @CODE, Visibilite = @VISIBILITE WHERE DomaineId = @DOMAINEID AND Id = @ID", millesime);
                }
                foreach (Millesime millesime in millesimesAjoutes)
                {
                    ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.Millesime", millesime, Proprietes);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        private static void Executer(DataAccessSession session, string sql, Millesime millesime)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(sql))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("ID", millesime.Id);
                command.SetParam("CODE", millesime.Code);
                command.SetParam("VISIBILITE", millesime.Visibilite);
                command.ExecuteNonQuery();
            }
        }
    }
}
