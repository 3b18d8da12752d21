// Missing from the first commit, written from its implementation (part 006 ParamCampagneService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamCampagneService : IServiceBase
    {
        [OperationContract]
        ParamCampagne ChargerParamCampagne(out BusinessResult br);

        [OperationContract]
        void SauverParamCampagne(ParamCampagne paramCampagne, out BusinessResult br);
    }
}
