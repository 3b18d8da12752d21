// Missing from the first commit, written from its implementation (ImportApportsService): the WCF contract of the grape-delivery
// import, which the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions.Import;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie
{
    [ServiceContract]
    [StandardFaults]
    public interface IImportApportsService : IServiceBase
    {
        [OperationContract]
        BusinessResult<Guid> ImporterApports(IEnumerable<BonApportImport> apportsImport);
    }
}
