using System;
using System.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP permettant d'imprimer un degorgement.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionDegorgementService : IServiceBase
    {
        /// <summary>
        /// Charger les données d'un dégorgement.
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesDegorgement(Guid degorgementId);

        /// <summary>
        /// Charger les données de MCR du liqueur.
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesMcrLiqueur(Guid degorgementId);

        /// <summary>
        /// Charger le produit obtenu.
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerProduitObtenu(Guid degorgementId);

        /// <summary>
        /// charger les BVDs liés de la fiche dégorgement en cours.
        /// </summary>
        /// <param name="degorgementId">identifiant de la fiche dégorgement.</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerBvdLies(Guid degorgementId);

        /// <summary>
        /// Charger le produit obtenu.
        /// </summary>
        /// <param name="degorgementId">Id du dégorgement</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerRetourDoseuse(Guid degorgementId);

        /// <summary>
        /// chager la fourniture de la fiche dégorgement en cours.
        /// </summary>
        /// <param name="degorgementId">identifiant du dégorgement.</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerFourniture(Guid degorgementId);
    }
}
