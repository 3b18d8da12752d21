using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Data;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP permettant d'imprimer une fiche de déclaration de stocks.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionDeclarationStockService : IServiceBase
    {
        /// <summary>
        /// Charger les données d'une fiche de déclaration de stock de vin/alcool.
        /// </summary>
        /// <param name="entrFiscId">Entrepot fiscal</param>
        /// <param name="date">Date de déclaration de stock</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesDeclarationStockVinAlc(Guid entrFiscId, DateTime date);

        /// <summary>
        /// Charger les données des champs uniques d'une fiche de déclaration de stock.
        /// </summary>
        /// <param name="entrFiscId">Entrepot fiscal</param>
        /// <param name="dtFinCampagne">Date de fin de campagne</param>
        [OperationContract]
        BusinessResult<ImpressionDeclarationStockChampsUniques> ChargerDonneesChampsUniques(Guid entrFiscId, DateTime dtFinCampagne);

        /// <summary>
        /// Charger les données de la declaration de stock de Produit Dérivé
        /// </summary>
        /// <param name="entrFiscId"></param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesDeclarationStockProduitDerive(Guid entrFiscId, DateTime dtInventaire);
    }
}
