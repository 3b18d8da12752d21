using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : types de regroupement des documents
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITypeRegroupementDocumentService : IServiceBase
    {
        [OperationContract]
        List<TypeRegroupementDocument> ChargerCodesResources(out BusinessResult br);
    }
}
