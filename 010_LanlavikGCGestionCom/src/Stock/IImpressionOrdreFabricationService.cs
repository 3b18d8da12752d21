using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Data;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP permettant d'imprimer une Ordre de Fabrication.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionOrdreFabricationService : IServiceBase
    {
        /// <summary>
        /// Charger les données d'un ordre de fabrication.
        /// </summary>
        /// <param name="ordreFabricationId">Id de l'Ordre de Fabrication</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesOrdreFabrication(Guid ordreFabricationId);

        /// <summary>
        /// Charger le données d'un article.
        /// </summary>
        /// <param name="ordreFabricationId">OF Article</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesArticle(Guid ordreFabricationId);

        /// <summary>
        /// Charger le données des composants.
        /// </summary>
        /// <param name="ordreFabricationId">OF Article</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesComposants(Guid ordreFabricationId);
    }
}
