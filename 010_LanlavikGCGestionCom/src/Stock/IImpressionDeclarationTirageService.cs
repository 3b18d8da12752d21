using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Data;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP permettant d'imprimer une fiche de déclaration de tirage.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionDeclarationTirageService : IServiceBase
    {
        /// <summary>
        /// Loads the single-value fields of the bottling declaration for one bonded warehouse; it
        /// takes no date range, unlike the summary and detail loads below.
        /// </summary>
        [OperationContract]
        BusinessResult<ImpressionDeclarationTirageChampsUniques> ChargerDonneesDeclarationTirageChampsUniques(Guid entrFiscId);

        /// <summary>
        /// Charger les données de la vue synthèse de la fiche de déclaration de tirage.
        /// </summary>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesDeclarationTirageSynthese(DateTime dateDebut, DateTime dateFin, Guid entrFiscId);

        /// <summary>
        /// Charger les données de la vue détails de la fiche de déclaration de tirage.
        /// </summary>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesDeclarationTirageDetails(DateTime dateDebut, DateTime dateFin, Guid entrFiscId);
    }
}
