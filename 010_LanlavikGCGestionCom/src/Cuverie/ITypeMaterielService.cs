// Missing from the first commit, written from its implementation (part 006 TypeMaterielService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Entities;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface ITypeMaterielService : ICodeResourceServiceBase<TypeMateriel>, IServiceBase
    {
    }
}
