using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : types de regroupement des documents
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITypeRegroupementDocumentService : ICodeResourceServiceBase<TypeRegroupementDocument>, IServiceBase
    {
    }
}
