using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : types de facturation du port
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITypeFacturationPortService : ICodeResourceServiceBase<TypeFacturationPort>, IServiceBase
    {
    }
}
