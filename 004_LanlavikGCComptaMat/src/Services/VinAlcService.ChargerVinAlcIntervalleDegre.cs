// Missing from the first commit, written from its callers (part 009's VinAlcIntervalleDegreUIService, read by part 005's
// regional settings' checks and part 015's family entry, which check a wine's tax label against its degrees): the range of
// degrees a wine/alcohol takes whatever its vintage. No file shows where it is kept; chosen: computed from the degrees that
// VinAlcService.SqlDegreMillesime.cs writes, those of its vintages (GCComptaMat.VinEtAlcoolMillesime.Degre) for a vintage
// wine, its degree without vintage (GCComptaMat.VinAlc.DegreNonMillesime) otherwise; null for an unknown wine; a wine with no
// degree recorded has no bounds (DegreMin and DegreMax null).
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
        VinAlcIntervalleDegre ChargerVinAlcIntervalleDegre(Guid vinAlcId, out BusinessResult businessResult);
    }

    public partial class VinAlcService
    {
        public VinAlcIntervalleDegre ChargerVinAlcIntervalleDegre(Guid vinAlcId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            VinAlcIntervalleDegre intervalle = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT"
                    + " CASE WHEN V.EstMillesime = 1 THEN (SELECT MIN(M.Degre) FROM GCComptaMat.VinEtAlcoolMillesime M WHERE M.DomaineId = V.DomaineId AND M.VinAlcId = V.Id AND M.Degre IS NOT NULL) ELSE V.DegreNonMillesime END AS DegreMin,"
                    + " CASE WHEN V.EstMillesime = 1 THEN (SELECT MAX(M.Degre) FROM GCComptaMat.VinEtAlcoolMillesime M WHERE M.DomaineId = V.DomaineId AND M.VinAlcId = V.Id AND M.Degre IS NOT NULL) ELSE V.DegreNonMillesime END AS DegreMax"
                    + " FROM GCComptaMat.VinAlc V WHERE V.DomaineId = @DOMAINEID AND V.Id = @VINALCID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", vinAlcId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            intervalle = new VinAlcIntervalleDegre
                            {
                                VinAlcId = vinAlcId,
                                DegreMin = lecteur["DegreMin"] is DBNull ? (double?)null : Convert.ToDouble(lecteur["DegreMin"]),
                                DegreMax = lecteur["DegreMax"] is DBNull ? (double?)null : Convert.ToDouble(lecteur["DegreMax"]),
                            };
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return intervalle;
        }
    }
}
