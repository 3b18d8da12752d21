// Missing from the first commit, written from its callers (part 014's movement titles, part 009's ParamDomaineUIService
// through the contract IParamDomaineService): the domain's title counters (GCComptaMat.ParamDomaine, one row per domain:
// no file shows the table; chosen after the entity), read with ParamDomaineNonTrouve when the domain has none, and
// written back.
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParamDomaineService : ServiceBase, IParamDomaineService
    {
        private static readonly string[] Colonnes = { "Id", "CptDAAPrevalide", "CptDSAPrevalide", "CptTitreEmpreinte" };

        public ParamDomaine ChargerParamDomaine(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            ParamDomaine paramDomaine = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamDomaineService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("PD", Colonnes)
                    + " FROM GCComptaMat.ParamDomaine PD WHERE PD.DomaineId = @DOMAINEID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            paramDomaine = ComptaMatLectureEcriture.Lire<ParamDomaine>(lecteur, Colonnes);
                        }
                    }
                }
                if (businessResult.IsSuccess && paramDomaine == null)
                {
                    businessResult.Violations.Add(BusinessErrorKindsComptaMat.ParamDomaine.ParamDomaineNonTrouve, BusinessViolationLevel.Error,
                        BusinessErrorResComptaMat.ParamDomaine.ParamDomaineNonTrouve);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return paramDomaine;
        }

        public void SauverParamDomaine(ParamDomaine paramDomaine, out BusinessResult businessResult)
        {
            Requires.NotNull(paramDomaine, "paramDomaine");
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamDomaineService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCComptaMat.ParamDomaine SET CptDAAPrevalide = @CPTDAA,"
                    + " CptDSAPrevalide = @CPTDSA, CptTitreEmpreinte = @CPTEMPREINTE WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                {
                    command.SetParam("CPTDAA", paramDomaine.CptDAAPrevalide);
                    command.SetParam("CPTDSA", paramDomaine.CptDSAPrevalide);
                    command.SetParam("CPTEMPREINTE", paramDomaine.CptTitreEmpreinte);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", paramDomaine.Id);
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
