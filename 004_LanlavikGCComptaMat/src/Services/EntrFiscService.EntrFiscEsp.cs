// Missing from the first commit, written from its callers (part 005's Spanish agricultural and customs register exports,
// which load their bonded warehouse with its Spanish settings and save the folders the registers are written to): the
// warehouse by id over the contract, with its Spanish settings (EntrepotEsp), and the save of the two folders. No file shows
// where the Spanish settings are kept; chosen: GCComptaMat.EntrFiscEsp (DomaineId, EntrFiscId, one column per member of
// EntrFiscEsp, an enum member's column its name followed by "Id" holding the member's code, as EntrFiscDAL reads
// GCComptaMat.EntrFisc). A warehouse without a row has no Spanish settings (null). Saving a warehouse without Spanish settings
// is an error; a warehouse without a row gets one.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IEntrFiscService
    {
        [OperationContract]
        EntrFisc ChargerEntrFiscParId(Guid entrFiscId, out BusinessResult businessResult);

        [OperationContract]
        BusinessResult SauverCheminRegistreEntrFiscEsp(EntrFisc entrFisc);
    }

    public partial class EntrFiscService
    {
        private static readonly string[] ColonnesEsp = { "EntrFiscId", "TypeRegistreDouane", "TypeRegistreAgri", "CheminSauvDouane", "CheminSauvAgri" };

        public BusinessResult SauverCheminRegistreEntrFiscEsp(EntrFisc entrFisc)
        {
            Requires.NotNull(entrFisc, "entrFisc");
            var businessResult = new BusinessResult();
            if (entrFisc.EntrepotEsp == null)
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant, BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
                return businessResult;
            }
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("IF EXISTS (SELECT 1 FROM GCComptaMat.EntrFiscEsp WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID)"
                    + " UPDATE GCComptaMat.EntrFiscEsp SET CheminSauvDouane = @CHEMINDOUANE, CheminSauvAgri = @CHEMINAGRI WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID"
                    + " ELSE INSERT INTO GCComptaMat.EntrFiscEsp (DomaineId, EntrFiscId, TypeRegistreDouaneId, TypeRegistreAgriId, CheminSauvDouane, CheminSauvAgri)"
                    + " VALUES (@DOMAINEID, @ENTRFISCID, @TYPEDOUANE, @TYPEAGRI, @CHEMINDOUANE, @CHEMINAGRI)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFisc.Id);
                    command.SetParam("TYPEDOUANE", EnumHelper.GetDataValue(entrFisc.EntrepotEsp.TypeRegistreDouane));
                    command.SetParam("TYPEAGRI", EnumHelper.GetDataValue(entrFisc.EntrepotEsp.TypeRegistreAgri));
                    command.SetParam("CHEMINDOUANE", entrFisc.EntrepotEsp.CheminSauvDouane);
                    command.SetParam("CHEMINAGRI", entrFisc.EntrepotEsp.CheminSauvAgri);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>Gives the warehouse (when found) its Spanish settings; returns it.</summary>
        private static EntrFisc ChargerEntrepotEsp(EntrFisc entrFisc, BusinessResult businessResult)
        {
            if (entrFisc == null || !businessResult.IsSuccess)
            {
                return entrFisc;
            }
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + LectureParametre.Colonnes<EntrFiscEsp>(ColonnesEsp, string.Empty)
                    + " FROM GCComptaMat.EntrFiscEsp WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFisc.Id);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            entrFisc.EntrepotEsp = LectureParametre.Lire<EntrFiscEsp>(lecteur, ColonnesEsp);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return entrFisc;
        }
    }
}
