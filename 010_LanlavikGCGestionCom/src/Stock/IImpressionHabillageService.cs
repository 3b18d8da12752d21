using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Data;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP permettant d'imprimer un habillage.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionHabillageService : IServiceBase
    {
        /// <summary>
        /// Charger le codeForme de l'écran habillage
        /// </summary>
        [OperationContract]
        BusinessResult<string> ChargerCodeForme();

        /// <summary>
        /// Sauvegarde le codeForme sur l'éditeur habillage.ascx
        /// </summary>
        /// <param name="codeForme">Code Forme de l'utilisateur du dernier habillage sauvegardé</param>
        [OperationContract]
        BusinessResult SauverCodeForme(string codeForme);

        /// <summary>
        /// Charger les champs uniques d'un habillage.
        /// </summary>
        /// <param name="habillageId">Id de l'habillage</param>
        [OperationContract]
        BusinessResult<ImpressionHabillageChampsUniques> ChargerChampsUniques(Guid habillageId);

        /// <summary>
        /// Charger les données d'un habillage.
        /// </summary>
        /// <param name="habillageId">Id de l'habillage</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesHabillage(Guid habillageId);

        /// <summary>
        /// Charger les données de la matière sèche.
        /// </summary>
        /// <param name="habillageDetailId">Id du détail de l'habillage</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesMatiereSeche(Guid habillageDetailId);
    }
}
