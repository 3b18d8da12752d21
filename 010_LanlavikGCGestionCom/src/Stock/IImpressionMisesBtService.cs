using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Data;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP permettant d'imprimer les mises en bouteille.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionMisesBtService : IServiceBase
    {
        /// <summary>
        /// Charger les champs uniques d'une mise en bouteille.
        /// </summary>
        /// <param name="miseBouteilleId">Id de la mise en bouteille</param>
        [OperationContract]
        BusinessResult<ImpressionMisesBtChampsUnique> ChargerChampsUniques(Guid miseBouteilleId);

        /// <summary>
        /// Charger les Données des mises en bouteille.
        /// </summary>
        /// <param name="miseBouteilleId">Id de la mise en bouteille</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesMiseBouteille(Guid miseBouteilleId);

        /// <summary>
        /// Charger les données du lot de bouteilles.
        /// </summary>
        /// <param name="miseBouteilleId">Id de la mise en bouteille</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesLotBouteille(Guid miseBouteilleId);

        /// <summary>
        /// Charger les données de la matière sèche.
        /// </summary>
        /// <param name="miseBouteilleDetailId">Id du détail mise en bouteille</param>
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesMatiereSeche(Guid miseBouteilleDetailId);

        /// <summary>
        /// Charger le codeForme selon le lastUpdateId de l'utilisateur pour l'écran mises en bouteille.
        /// </summary>
        [OperationContract]
        BusinessResult<string> ChargerCodeForme();

        /// <summary>
        /// Sauvegarde le codeForme sur l'éditeur miseBtDestock.ascx
        /// </summary>
        /// <param name="codeForme">Code Forme de l'utilisateur du dernier MisesBT sauvegardé</param>
        [OperationContract]
        BusinessResult SauverCodeForme(string codeForme);
    }
}
