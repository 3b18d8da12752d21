// Missing from the first commit, written from its caller (part 014's family entry): whether a wine's end-of-production dates
// leave no excise movement after them in their warehouses (the warehouses that do, by excise number, for the message), and
// whether the wine has duty-paid movements in the entry/exit register.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class MvtComptaMatService
    {
        public static bool EstDtFinProductionCompatible(Guid vinAlcId, List<VinAlcEntrFisc> listeVinAlcEntrFisc, out string entrFiscsNonCompatibles, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var nonCompatibles = new List<string>();
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                foreach (VinAlcEntrFisc vinAlcEntrFisc in listeVinAlcEntrFisc)
                {
                    if (!vinAlcEntrFisc.DtFinProduction.HasValue)
                    {
                        continue;
                    }
                    using (DataAccessCommand command = session.CreateSqlCommand("SELECT EF.NrAccise FROM GCComptaMat.EntrFisc EF WHERE EF.DomaineId = @DOMAINEID AND EF.Id = @ENTRFISCID"
                        + " AND EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMatDetail MD WHERE MD.DomaineId = EF.DomaineId AND MD.EntrFiscId = EF.Id"
                        + " AND MD.VinAlcId = @VINALCID AND MD.Dt > @DTFINPRODUCTION)"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ENTRFISCID", vinAlcEntrFisc.EntrFiscId);
                        command.SetParam("VINALCID", vinAlcId);
                        command.SetParam("DTFINPRODUCTION", vinAlcEntrFisc.DtFinProduction.Value);
                        using (DataAccessReaderResult lecteur = command.ExecuteReader())
                        {
                            if (lecteur.Read())
                            {
                                nonCompatibles.Add(lecteur.GetStringValue("NrAccise"));
                            }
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

        public static BusinessResult<bool> ExisteMvtComptaMatAcquitteRegistreES(Guid vinAlcId)
        {
            var resultat = new BusinessResult<bool>();
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT CASE WHEN EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMatDetail"
                    + " WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID AND DetentionDroitId = @DETENTIONDROITID AND RegistreId = @REGISTREID) THEN 1 ELSE 0 END AS Existe"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", vinAlcId);
                    command.SetParam("DETENTIONDROITID", ParametreCst.DetentionDroitCode.Acquitte);
                    command.SetParam("REGISTREID", EnumHelper.GetDataValue(ParametreCst.Registre.EntreeSortie));
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        resultat.Value = lecteur.Read() && lecteur.GetValue<int>("Existe") == 1;
                    }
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
