// Missing from the first commit, written from its caller (part 005's regional settings' checks, which pass on the excise and
// interprofession numbers entered for a bonded warehouse once the window is saved): the warehouse's numbers written to its
// row of GCComptaMat.EntrFisc (columns NrIdentInterProf and NrAccise, which EntrFiscDAL reads). An unknown warehouse is an
// error (EntrFiscInexistant) and nothing is written.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IEntrFiscService
    {
        [OperationContract]
        BusinessResult MiseAJourNrInfosEntreprise(Guid entrFiscId, string nrIdentInterProf, string nrAccise);
    }

    public partial class EntrFiscService
    {
        public BusinessResult MiseAJourNrInfosEntreprise(Guid entrFiscId, string nrIdentInterProf, string nrAccise)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscService)))
            {
                int lignes;
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCComptaMat.EntrFisc SET NrIdentInterProf = @NRIDENTINTERPROF, NrAccise = @NRACCISE"
                    + " WHERE DomaineId = @DOMAINEID AND Id = @ENTRFISCID"))
                {
                    command.SetParam("NRIDENTINTERPROF", nrIdentInterProf);
                    command.SetParam("NRACCISE", nrAccise);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    lignes = command.ExecuteNonQuery().CommandResult;
                }
                if (businessResult.IsSuccess && lignes == 0)
                {
                    businessResult.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant, BusinessViolationLevel.Error,
                        BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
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
