// Missing from the first commit, written from their callers (part 014 MisesBtService, HabillageService, MvtDiversService,
// PerteService, StockService, SaisieFamArtService): the degree of a wine/alcohol, per vintage (GCComptaMat.VinEtAlcoolMillesime
// VinAlcId/MillesimeId/Degre) or without vintage (GCComptaMat.VinAlc.DegreNonMillesime), as CalculStockDAL reads them; and the
// default sort order (OrdreTri 1..n by code). remplacerDegre false writes a degree only where none (or 0) is recorded: no file
// shows that rule, chosen.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcService
    {
        private const string SqlDegreMillesime = "IF EXISTS (SELECT 1 FROM GCComptaMat.VinEtAlcoolMillesime WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID AND MillesimeId = @MILLESIMEID)"
            + " UPDATE GCComptaMat.VinEtAlcoolMillesime SET Degre = @DEGRE WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID AND MillesimeId = @MILLESIMEID"
            + " AND (@REMPLACER = 1 OR ISNULL(Degre, 0) = 0)"
            + " ELSE INSERT INTO GCComptaMat.VinEtAlcoolMillesime (DomaineId, VinAlcId, MillesimeId, Degre) VALUES (@DOMAINEID, @VINALCID, @MILLESIMEID, @DEGRE)";

        /// <summary>Records each degree of a vintage (replacing the recorded one).</summary>
        public static BusinessResult EnregistrerListeDegreVinAlcMillesime(List<VinAlcMillesime> listeVinAlcMillesime)
        {
            var businessResult = new BusinessResult();
            foreach (VinAlcMillesime vinAlcMillesime in listeVinAlcMillesime ?? new List<VinAlcMillesime>())
            {
                if (vinAlcMillesime.MillesimeId.HasValue && businessResult.IsSuccess)
                {
                    EnregistrerDegreVinAlcMillesime(vinAlcMillesime.Degre, vinAlcMillesime.VinAlcId, vinAlcMillesime.MillesimeId.Value, true, out BusinessResult resultat);
                    businessResult.Merge(resultat);
                }
            }
            return businessResult;
        }

        public static void EnregistrerDegreVinAlcMillesime(double degre, Guid vinAlcId, Guid millesimeId, bool remplacerDegre, out BusinessResult businessResult)
        {
            businessResult = Executer(SqlDegreMillesime, degre, vinAlcId, millesimeId, remplacerDegre);
        }

        public static void EnregistrerDegreVinAlcNonMillesime(double degre, Guid vinAlcId, bool remplacerDegre, out BusinessResult businessResult)
        {
            businessResult = Executer("UPDATE GCComptaMat.VinAlc SET DegreNonMillesime = @DEGRE WHERE DomaineId = @DOMAINEID AND Id = @VINALCID"
                + " AND (@REMPLACER = 1 OR ISNULL(DegreNonMillesime, 0) = 0)", degre, vinAlcId, null, remplacerDegre);
        }

        /// <summary>Numbers the domain's wines and spirits 1..n in the order of their codes.</summary>
        public void VinAlcTrierParDefaut(out BusinessResult businessResult)
        {
            businessResult = Executer("UPDATE V SET OrdreTri = T.Rang FROM GCComptaMat.VinAlc V INNER JOIN (SELECT Id, ROW_NUMBER() OVER (ORDER BY Code) AS Rang"
                + " FROM GCComptaMat.VinAlc WHERE DomaineId = @DOMAINEID) T ON T.Id = V.Id WHERE V.DomaineId = @DOMAINEID", null, null, null, false);
        }

        private static BusinessResult Executer(string sql, double? degre, Guid? vinAlcId, Guid? millesimeId, bool remplacer)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    if (vinAlcId.HasValue)
                    {
                        command.SetParam("DEGRE", degre);
                        command.SetParam("VINALCID", vinAlcId.Value);
                        command.SetParam("REMPLACER", remplacer);
                    }
                    if (millesimeId.HasValue)
                    {
                        command.SetParam("MILLESIMEID", millesimeId.Value);
                    }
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
