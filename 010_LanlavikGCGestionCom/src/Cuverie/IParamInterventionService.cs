// Missing from the first commit, written from its implementation (part 006 ParamInterventionService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamInterventionService : IServiceBase
    {
        [OperationContract]
        ParamIntervention ChargerParamIntervention(out BusinessResult br);

        [OperationContract]
        void SauverParamIntervention(ParamIntervention paramIntervention, out BusinessResult br);

        [OperationContract]
        void SauverEditionApportProfilMesuresIdOneWay(Guid? profilMesuresId);
    }
}
