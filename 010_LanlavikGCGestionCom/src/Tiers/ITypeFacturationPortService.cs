using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : types de facturation du port
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITypeFacturationPortService : IServiceBase
    {
        [OperationContract]
        List<TypeFacturationPort> ChargerCodesResources(out BusinessResult br);
    }
}
