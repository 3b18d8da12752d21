// Missing from the first commit, written from its caller (part 014 SaisieFamArtService, checks on a wine family): whether the
// movements of a wine/alcohol fit the end of production set per bonded warehouse, and whether it has duty-paid lines in the
// entries/exits register (RegistreId "ES").
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class MvtComptaMatService
    {
        /// <summary>
        /// False when a non-cancelled line of the wine/alcohol in a warehouse is dated after the end of production set for it;
        /// those warehouses' excise numbers (their ids when none) come back, comma-separated.
        /// </summary>
        public static bool EstDtFinProductionCompatible(Guid vinAlcId, List<VinAlcEntrFisc> listeVinAlcEntrFisc, out string entrFiscsNonCompatibles, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var nonCompatibles = new List<string>();
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                foreach (VinAlcEntrFisc vinAlcEntrFisc in listeVinAlcEntrFisc.Where(v => v.DtFinProduction.HasValue))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand("SELECT TOP 1 ISNULL(EF.NrAccise, CONVERT(VARCHAR(36), EF.Id)) FROM GCComptaMat.MvtComptaMatDetail MD"
                        + " INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId"
                        + " INNER JOIN GCComptaMat.EntrFisc EF ON EF.DomaineId = MD.DomaineId AND EF.Id = MD.EntrFiscId"
                        + " WHERE MD.DomaineId = @DOMAINEID AND M.EstAnnule = 0 AND MD.VinAlcId = @VINALCID AND MD.EntrFiscId = @ENTRFISCID AND MD.Dt > @DTFINPRODUCTION"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("VINALCID", vinAlcId);
                        command.SetParam("ENTRFISCID", vinAlcEntrFisc.EntrFiscId);
                        command.SetParam("DTFINPRODUCTION", vinAlcEntrFisc.DtFinProduction.Value);
                        object nrAccise = command.ExecuteScalar().CommandResult;
                        if (nrAccise != null && !(nrAccise is DBNull))
                        {
                            nonCompatibles.Add(nrAccise.ToString());
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            entrFiscsNonCompatibles = string.Join(", ", nonCompatibles);
            return nonCompatibles.Count == 0;
        }

        /// <summary>Whether the wine/alcohol has a non-cancelled duty-paid line in the entries/exits register.</summary>
        public static BusinessResult<bool> ExisteMvtComptaMatAcquitteRegistreES(Guid vinAlcId)
        {
            var resultat = new BusinessResult<bool>();
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT CASE WHEN EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMatDetail MD"
                    + " INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId WHERE MD.DomaineId = @DOMAINEID"
                    + " AND M.EstAnnule = 0 AND MD.VinAlcId = @VINALCID AND MD.DetentionDroitId = @ACQUITTE AND MD.RegistreId = @REGISTRE) THEN 1 ELSE 0 END"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", vinAlcId);
                    command.SetParam("ACQUITTE", ParametreCst.DetentionDroitCode.Acquitte);
                    command.SetParam("REGISTRE", ParametreCst.Registre.EntreeSortie.GetDataValue());
                    resultat.Value = command.ExecuteScalar().CommandResultAsInt == 1;
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
