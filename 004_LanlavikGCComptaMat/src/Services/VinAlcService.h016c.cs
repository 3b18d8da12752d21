// Missing from the first commit, written from its callers (part 014's bottling, dressing, loss, miscellaneous-movement and
// marketable-stock-transfer services): the degree a wine/spirit was last entered at, by vintage in GCComptaMat.VinEtAlcoolMillesime
// (VinAlcId, MillesimeId, Degre: the columns the stock DALs read) or as VinAlc.DegreNonMillesime, and the wines/spirits whose stock
// becomes marketable only after a delay (NbMoisAvantCommercialisation).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcService
    {
        /// <summary>Records each degree entered for a wine/spirit and vintage (without vintage: its non-vintage degree).</summary>
        public static BusinessResult EnregistrerListeDegreVinAlcMillesime(List<VinAlcMillesime> listeDegres)
        {
            var businessResult = new BusinessResult();
            foreach (VinAlcMillesime degre in listeDegres)
            {
                EnregistrerDegre(degre.Degre, degre.VinAlcId, degre.MillesimeId, true, businessResult);
            }
            return businessResult;
        }

        /// <summary>Records the vintage's degree; an existing degree is kept unless ecraserDegreExistant.</summary>
        public void EnregistrerDegreVinAlcMillesime(double degre, Guid vinAlcId, Guid millesimeId, bool ecraserDegreExistant, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            EnregistrerDegre(degre, vinAlcId, millesimeId, ecraserDegreExistant, businessResult);
        }

        /// <summary>Records the non-vintage degree; an existing one (other than 0) is kept unless ecraserDegreExistant.</summary>
        public void EnregistrerDegreVinAlcNonMillesime(double degre, Guid vinAlcId, bool ecraserDegreExistant, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            EnregistrerDegre(degre, vinAlcId, null, ecraserDegreExistant, businessResult);
        }

        /// <summary>The wines/spirits whose stock becomes marketable only some months after drawing.</summary>
        public static BusinessResult<List<VinAlc>> ChargerListeVinAlcRCA()
        {
            var businessResult = new BusinessResult<List<VinAlc>>();
            businessResult.Value = VinAlcDAL.ChargerEtenduListeVinAlc(VinAlcChargementEnum.Simple, businessResult).Where(v => v.NbMoisAvantCommercialisation > 0).ToList();
            return businessResult;
        }

        private static void EnregistrerDegre(double degre, Guid vinAlcId, Guid? millesimeId, bool ecraser, BusinessResult businessResult)
        {
            string requete = millesimeId.HasValue
                ? "UPDATE GCComptaMat.VinEtAlcoolMillesime SET Degre = @DEGRE WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID AND MillesimeId = @MILLESIMEID"
                  + " AND (@ECRASER = 1 OR ISNULL(Degre, 0) = 0);"
                  + " IF NOT EXISTS (SELECT 1 FROM GCComptaMat.VinEtAlcoolMillesime WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID AND MillesimeId = @MILLESIMEID)"
                  + " INSERT INTO GCComptaMat.VinEtAlcoolMillesime (DomaineId, VinAlcId, MillesimeId, Degre) VALUES (@DOMAINEID, @VINALCID, @MILLESIMEID, @DEGRE)"
                : "UPDATE GCComptaMat.VinAlc SET DegreNonMillesime = @DEGRE WHERE DomaineId = @DOMAINEID AND Id = @VINALCID AND (@ECRASER = 1 OR ISNULL(DegreNonMillesime, 0) = 0)";
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEGRE", degre);
                    command.SetParam("VINALCID", vinAlcId);
                    command.SetParam("MILLESIMEID", millesimeId);
                    command.SetParam("ECRASER", ecraser);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
    }
}
