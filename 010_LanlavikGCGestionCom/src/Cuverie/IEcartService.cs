// Missing from the first commit, written from its implementation (part 006 src/Interventions/EcartService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using IW.Data;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [ServiceContract]
    [StandardFaults]
    public interface IEcartService : IServiceBase
    {
        [OperationContract]
        List<Ecart> ChargerListeEcartsParMvtDetailId(Guid mvtDetailId, out BusinessResult br);

        [OperationContract]
        Ecart ChargerEcartParInterventionId(Guid interventionId, out BusinessResult br);

        [OperationContract]
        void SauverEcart(Ecart ecart, Guid? interventionId, Guid? mvtDetailId, out BusinessResult br);

        [OperationContract]
        void SupprimerEcartsQuiNeSontPasInterventionsParContenuId(Guid contenuId, out BusinessResult br);
    }
}
