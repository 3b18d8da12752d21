// Missing from the first commit, written from its callers (part 005's regional details window, SaisieParametresRegionauxModule,
// which loads a regional setting for a bonded warehouse and saves the details of a custom one): a regional setting by its id
// with its 29 details, and the save of those details. No file shows where the details are kept; chosen: a row per domain,
// bonded warehouse and regional setting in GCComptaMat.ParamRegionDetails (DomaineId, EntrFiscId, ParamRegionId), one column
// per member of ParamRegionDetails (an enum member's column is its name followed by "Id" and holds the member's code, as
// EntrFiscDAL reads GCComptaMat.EntrFisc). A setting whose details the warehouse has not saved has none (null). The setting
// itself is read as StaticChargerParamRegionParEntrFisc reads it; an unknown id is the error ParamRegionNonTrouve.
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IParamRegionService
    {
        [OperationContract]
        ParamRegion ChargerParamRegionParId(string paramRegionId, Guid entrFiscId, out BusinessResult businessResult);

        [OperationContract]
        void SauverDetailParamRegion(ParamRegion paramRegion, Guid entrFiscId, out BusinessResult businessResult);
    }

    public partial class ParamRegionService
    {
        private static readonly string[] ColonnesDetails = typeof(ParamRegionDetails).GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite).Select(p => p.Name).ToArray();

        public ParamRegion ChargerParamRegionParId(string paramRegionId, Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            ParamRegion paramRegion = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamRegionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("PR", Colonnes)
                    + ", PR.ModePaieCapsId, PR.InscrPertesComptaMatId FROM GCComptaMat.ParamRegion PR WHERE PR.Id = @PARAMREGIONID"))
                {
                    command.SetParam("PARAMREGIONID", paramRegionId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            paramRegion = ComptaMatLectureEcriture.Lire<ParamRegion>(lecteur, Colonnes);
                            ParametreCst.ModePaieCapsEnum modePaieCaps;
                            ParametreCst.InscrPertesComptaMatEnum inscrPertes;
                            if (EnumHelper.Parse(lecteur.GetStringValue("ModePaieCapsId"), out modePaieCaps))
                            {
                                paramRegion.ModePaieCaps = modePaieCaps;
                            }
                            if (EnumHelper.Parse(lecteur.GetStringValue("InscrPertesComptaMatId"), out inscrPertes))
                            {
                                paramRegion.InscrPertesComptaMat = inscrPertes;
                            }
                        }
                    }
                }
                if (paramRegion == null)
                {
                    businessResult.Violations.Add(BusinessErrorKindsComptaMat.ParamRegion.ParamRegionNonTrouve, BusinessViolationLevel.Error,
                        BusinessErrorResComptaMat.ParamRegion.ParamRegionNonTrouve);
                }
                else
                {
                    using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + LectureParametre.Colonnes<ParamRegionDetails>(ColonnesDetails, "D.")
                        + " FROM GCComptaMat.ParamRegionDetails D WHERE D.DomaineId = @DOMAINEID AND D.EntrFiscId = @ENTRFISCID AND D.ParamRegionId = @PARAMREGIONID"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ENTRFISCID", entrFiscId);
                        command.SetParam("PARAMREGIONID", paramRegionId);
                        using (DataAccessReaderResult lecteur = command.ExecuteReader())
                        {
                            if (lecteur.Read())
                            {
                                paramRegion.ParamRegionDetails = LectureParametre.Lire<ParamRegionDetails>(lecteur, ColonnesDetails);
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return paramRegion;
        }

        /// <summary>Replaces the warehouse's details of the regional setting with those of paramRegion (none written when it has none).</summary>
        public void SauverDetailParamRegion(ParamRegion paramRegion, Guid entrFiscId, out BusinessResult businessResult)
        {
            Requires.NotNull(paramRegion, "paramRegion");
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamRegionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM GCComptaMat.ParamRegionDetails"
                    + " WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID AND ParamRegionId = @PARAMREGIONID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("PARAMREGIONID", paramRegion.Id);
                    command.ExecuteNonQuery();
                }
                if (paramRegion.ParamRegionDetails != null)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCComptaMat.ParamRegionDetails (DomaineId, EntrFiscId, ParamRegionId, "
                        + LectureParametre.Colonnes<ParamRegionDetails>(ColonnesDetails, string.Empty) + ") VALUES (@DOMAINEID, @ENTRFISCID, @PARAMREGIONID, "
                        + string.Join(", ", ColonnesDetails.Select(nom => "@" + nom.ToUpperInvariant())) + ")"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ENTRFISCID", entrFiscId);
                        command.SetParam("PARAMREGIONID", paramRegion.Id);
                        foreach (string nom in ColonnesDetails)
                        {
                            object valeur = typeof(ParamRegionDetails).GetProperty(nom).GetValue(paramRegion.ParamRegionDetails);
                            command.SetParam(nom.ToUpperInvariant(), valeur is Enum ? EnumHelper.GetDataValue<object>(valeur) : valeur);
                        }
                        command.ExecuteNonQuery();
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
    }
}
