// Missing from the first commit, written from its callers (part 015's blocked-wine and dressing entries, through the client
// cache EntrFiscMoisInfoUIService of part 009): the situation of a month of a bonded warehouse for the DRM. No file shows
// how it is worked out; chosen, from the tables the other ComptaMat services read: no campaign of the warehouse covering the
// month gives no info (the dressing entry reads that as a date outside an open campaign), a closed campaign
// (Campagne.Cloture) CampagneCloture, a DRM of the month (GCComptaMat.DRM.MoisDeclaration) MoisCloture, otherwise Normale.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        [OperationContract]
        EntrFiscMoisInfo DonnerEntrFiscMoisInfo(Guid entrFiscId, DateTime mois, out BusinessResult businessResult);
    }

    public partial class MvtComptaMatService
    {
        /// <summary>La situation du mois pour l'entrepôt fiscal (null si aucune campagne de l'entrepôt ne couvre le mois).</summary>
        public EntrFiscMoisInfo DonnerEntrFiscMoisInfo(Guid entrFiscId, DateTime mois, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var debut = new DateTime(mois.Year, mois.Month, 1);
            EntrFiscMoisInfo info = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT TOP 1 C.Cloture AS Cloture, (SELECT COUNT(*) FROM GCComptaMat.DRM D WHERE D.DomaineId = @DOMAINEID AND D.EntrFiscId = @ENTRFISCID"
                    + " AND YEAR(D.MoisDeclaration) = @ANNEE AND MONTH(D.MoisDeclaration) = @MOIS) AS NbDRM"
                    + " FROM GCComptaMat.Campagne C WHERE C.DomaineId = @DOMAINEID AND C.EntrFiscId = @ENTRFISCID AND @DT BETWEEN C.DtDebut AND C.DtFin"
                    + " ORDER BY C.DtDebut DESC"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("ANNEE", debut.Year);
                    command.SetParam("MOIS", debut.Month);
                    command.SetParam("DT", debut);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            ParametreCst.SituationDt situation;
                            if (Convert.ToBoolean(lecteur["Cloture"]))
                            {
                                situation = ParametreCst.SituationDt.CampagneCloture;
                            }
                            else if (Convert.ToInt32(lecteur["NbDRM"]) > 0)
                            {
                                situation = ParametreCst.SituationDt.MoisCloture;
                            }
                            else
                            {
                                situation = ParametreCst.SituationDt.Normale;
                            }
                            info = new EntrFiscMoisInfo { EntrFiscId = entrFiscId, Mois = debut, SituationDt = situation };
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return info;
        }
    }
}
