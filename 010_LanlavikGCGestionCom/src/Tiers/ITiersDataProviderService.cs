using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service web de chargement des données pour les vues et maps de la sélection de tiers
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITiersDataProviderService : IServiceBase
    {
        /// <summary>
        /// Chargement des champs projetés demandés dans <paramref name="requetesCacheACharger"/>
        /// </summary>
        /// <param name="requetesCacheACharger">Description les données à charger</param>
        /// <param name="businessResult">BusinessResult</param>
        /// <returns>Conteneur de données</returns>
        [OperationContract]
        TiersRequetesCache Charger(TiersRequetesCache requetesCacheACharger, out BusinessResult businessResult);
    }
}
