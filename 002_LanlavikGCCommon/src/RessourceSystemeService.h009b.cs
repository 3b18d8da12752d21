// Missing from the first commit, written from its caller (part 009's BaseCalculCommisionUIService, which asks for
// ("GCGestCom", "BaseCalculCommission")): the system resources of one table, an id and its label held as a
// resource, read as CodeResourceServiceBase reads such a table (the label in the client's country and language).
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    [ServiceContract]
    public interface IRessourceSystemeService : IServiceBase
    {
        /// <summary>The resources of the table nomTable in the schema schemaBDD, by label.</summary>
        [OperationContract]
        BusinessResult<IEnumerable<RessourceSysteme>> ChargerRessourcesSysteme(string schemaBDD, string nomTable);
    }

    public class RessourceSystemeService : ServiceBase, IRessourceSystemeService
    {
        public BusinessResult<IEnumerable<RessourceSysteme>> ChargerRessourcesSysteme(string schemaBDD, string nomTable)
        {
            var br = new BusinessResult<IEnumerable<RessourceSysteme>>();
            var liste = new List<RessourceSysteme>();
            string sql = "SELECT Id, Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) AS Libelle FROM ["
                + schemaBDD.Replace("]", "]]") + "].[" + nomTable.Replace("]", "]]") + "] ORDER BY Libelle";
            using (GCDataAccessSession session = new GCDataAccessSession(br, GetType()))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("@PAYSID", GCService.RenvoyerPaysClient());
                    cmd.SetParam("@LANGUEID", GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(new RessourceSysteme { Id = lecteur.GetStringValue("Id"), Libelle = lecteur.GetStringValue("Libelle") });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            br.Value = liste;
            return br;
        }
    }
}
