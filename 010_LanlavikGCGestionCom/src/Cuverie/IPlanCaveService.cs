// Missing from the first commit, written from its implementation (part 006 PlanCaveService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    [ServiceContract]
    [StandardFaults]
    public interface IPlanCaveService : IServiceBase
    {
        [OperationContract]
        PlanCave ChargerPlanCaveParId(Guid id, out BusinessResult br);

        [OperationContract]
        IList<PlanCave> ChargerPlansCavesSeulement(out BusinessResult br);

        [OperationContract]
        void SauverPlanCave(PlanCave planCave, out BusinessResult br);

        [OperationContract]
        void SupprimerPlanCaveParId(Guid id, out BusinessResult br);
    }
}
