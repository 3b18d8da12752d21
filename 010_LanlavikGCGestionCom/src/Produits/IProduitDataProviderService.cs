using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// WCF service contract that fills a ProduitRequetesCache. The object sent describes the ids
    /// and fields requested, and the object returned holds the products that were found.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IProduitDataProviderService : IServiceBase
    {
        /// <summary>
        /// Chargement des produits à partir de la liste des ids et des champs spécifiés
        /// </summary>
        /// <returns>Si un id est introuvable il est filtré de la liste. Retourne les produits trouvés</returns>
        [OperationContract]
        ProduitRequetesCache Charger(ProduitRequetesCache requetesCacheACharger, out BusinessResult businessResult);
    }
}
