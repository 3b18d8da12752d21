using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Contrat commun des services des structures CodeResource (identifiant texte et libellé).
    /// </summary>
    /// <typeparam name="T">Type de l'entité.</typeparam>
    [ServiceContract]
    public interface ICodeResourceServiceBase<T> where T : ICodeResource
    {
        [OperationContract]
        List<T> ChargerCodesResources(out BusinessResult br);
    }
}
