using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Data;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP permettant d'imprimer une fiche de fonte sucre.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionFonteSucreService : IServiceBase
    {
        /// <summary>
        /// Charger les donnés nécessaires à l'impression de la fiche de déstockage des sucres.
        /// </summary>
        /// <param name="fonteSucreId">Id de la fiche fonteSucre</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesFonteSucre(Guid fonteSucreId);

        /// <summary>
        /// Charger les donnés des FonteSucresDétail nécessaires à l'impression de la fiche de déstockage des sucres.
        /// </summary>
        /// <param name="fonteSucreId">Id de la fiche fonte sucres</param>       
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesFonteSucreDetail(Guid fonteSucreId);
    }
}
