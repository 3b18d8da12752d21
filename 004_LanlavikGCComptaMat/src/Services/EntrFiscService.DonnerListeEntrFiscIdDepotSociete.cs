// Missing from the first commit (GC's own ComptaMat service), written from its callers (part 015's movement-title entry,
// which finds the bonded warehouses of a document's depots): the distinct bonded warehouses that a company has on some
// depots, read from GCGestCom.DepotSociete (the table DepotDAL.RenvoyerEntrFiscId of part 014 reads for one depot).
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IEntrFiscService
    {
        [OperationContract]
        List<Guid> DonnerListeEntrFiscIdDepotSociete(Guid societeId, List<Guid> depotIds, out BusinessResult businessResult);
    }

    public partial class EntrFiscService
    {
        /// <summary>The bonded warehouses (distinct, set) that the company has on these depots; none for no depot.</summary>
        public List<Guid> DonnerListeEntrFiscIdDepotSociete(Guid societeId, List<Guid> depotIds, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var entrepots = new List<Guid>();
            List<Guid> depots = (depotIds ?? new List<Guid>()).Distinct().ToList();
            if (depots.Count == 0)
            {
                return entrepots;
            }
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscService)))
            {
                string parametres = string.Join(", ", depots.Select((d, i) => "@DEPOTID" + i));
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT DISTINCT EntrFiscId FROM GCGestCom.DepotSociete WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID"
                    + " AND EntrFiscId IS NOT NULL AND DepotId IN (" + parametres + ")"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("SOCIETEID", societeId);
                    for (int i = 0; i < depots.Count; i++)
                    {
                        command.SetParam("DEPOTID" + i, depots[i]);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            entrepots.Add(lecteur.LitDataReader<Guid>("EntrFiscId"));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return entrepots;
        }
    }
}
