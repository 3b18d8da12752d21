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
            List<RessourceSysteme> liste = CodeResourceServiceBase<RessourceSysteme>.LireCodesResources(schemaBDD, nomTable, br, GetType());
            br.Value = liste;
            return br;
        }
    }
}
