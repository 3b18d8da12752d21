// Missing from the first commit, written from its callers (part 015's product-in-stock view, through the client cache
// VinAlcMillesimeUIService of part 009): the degree recorded for a wine/alcohol and a vintage
// (GCComptaMat.VinEtAlcoolMillesime VinAlcId/MillesimeId/Degre, as the degree writes of VinAlcService.ChargerParId.cs store it).
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        VinAlcMillesime ChargerVinAlcMillesime(Guid vinAlcId, Guid millesimeId, out BusinessResult businessResult);
    }

    public partial class VinAlcService
    {
        /// <summary>Le degré enregistré pour ce vin/alcool et ce millésime (null s'il n'y en a pas).</summary>
        public VinAlcMillesime ChargerVinAlcMillesime(Guid vinAlcId, Guid millesimeId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            VinAlcMillesime vinAlcMillesime = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT VinAlcId, MillesimeId, Degre FROM GCComptaMat.VinEtAlcoolMillesime"
                    + " WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID AND MillesimeId = @MILLESIMEID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", vinAlcId);
                    command.SetParam("MILLESIMEID", millesimeId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            vinAlcMillesime = new VinAlcMillesime
                            {
                                VinAlcId = lecteur.GetGuidValue("VinAlcId"),
                                MillesimeId = lecteur.GetGuidValue("MillesimeId"),
                                Degre = lecteur["Degre"] is DBNull ? 0 : Convert.ToDouble(lecteur["Degre"]),
                            };
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return vinAlcMillesime;
        }
    }
}
