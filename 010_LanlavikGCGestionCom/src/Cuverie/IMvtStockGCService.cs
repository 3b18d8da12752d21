// Missing from the first commit, written from its implementation (part 006 src/Interventions/MvtStockGCService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [ServiceContract]
    [StandardFaults]
    public interface IMvtStockGCService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<MvtStockGC>> ChargerMvtsStocksGCParContenuId(Guid contenuId, DateTime dtMin, DateTime dtMax);

        [OperationContract]
        BusinessResult<MvtStockGC> ChargerMvtStockGCParEntreeStockId(Guid entreeStockId);
    }
}
