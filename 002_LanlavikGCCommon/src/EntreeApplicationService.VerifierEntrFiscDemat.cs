// Missing from the first commit, written from its caller (part 001 InfosDossierUIContext.VerifierEntrFiscDemat, which the
// regional settings of part 005 call after a save): whether the dossier holds a tax warehouse declared on the electronic
// DRM, that is a warehouse of GCComptaMat.EntrFisc whose settings (GCComptaMat.ParamEntrFisc, joined as ParamEntrFiscDAL
// joins them) have EstDematDRM set.
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial class EntreeApplicationService : ServiceBase, IEntreeApplicationService
    {
        public BusinessResult<bool> VerifierEntrFiscDemat()
        {
            var resultat = new BusinessResult<bool>();
            using (var session = new GCDataAccessSession(resultat, typeof(EntreeApplicationService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT TOP 1 EF.Id FROM GCComptaMat.EntrFisc EF INNER JOIN GCComptaMat.ParamEntrFisc PEF"
                    + " ON PEF.DomaineId = EF.DomaineId AND PEF.Id = EF.ParamEntrFiscId WHERE EF.DomaineId = @DOMAINEID AND PEF.EstDematDRM = 1"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        resultat.Value = lecteur.Read();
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
