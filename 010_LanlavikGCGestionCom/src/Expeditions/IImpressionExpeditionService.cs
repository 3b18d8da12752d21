using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Impression;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Contract for the data sets behind the shipment printouts. Field name lists choose the
    /// columns that are returned.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionExpeditionService : IServiceBase
    {
        /// <summary>Charge les données du report proposition colisage</summary>
        /// <param name="expeditionId">Guid de l'expedition</param>
        /// <param name="ordreDocumentId">Liste des documents colisés</param>
        /// <param name="champsImpression">Liste des noms des champs du report</param>
        [OperationContract]
        DataTable ChargerPropositionColisage(Guid expeditionId, List<Guid> ordreDocumentId, List<string> champsImpression, out BusinessResult br);

        /// <summary>Charge les données du report proposition colisage</summary>
        /// <param name="expeditionId">Guid de l'expedition</param>
        /// <param name="listeDocumentId">Liste des documents colisés</param>
        /// <param name="champsImpression">Liste des noms des champs du report</param>
        [OperationContract]
        DataTable ChargerPreparationProduit(Guid expeditionId, List<Guid> listeDocumentId, List<string> champsImpression, out BusinessResult br);

        /// <summary>Charge les données du report préparation de lot</summary>
        /// <param name="expeditionId">Guid de l'expedition</param>
        /// <param name="listeDocumentId">Liste des documents colisés</param>
        [OperationContract]
        ChampsUniquesExpedition ChargerInfosChampsUnique(Guid expeditionId, List<Guid> listeDocumentId, out BusinessResult br);

        /// <summary>Charge les données du report Avis d'expédition</summary>
        /// <param name="expeditionId">Guid de l'expedition</param>
        /// <param name="listeDocumentId">Liste des documents colisés</param>
        /// <param name="champsImpression">Liste des noms des champs du report</param>
        [OperationContract]
        DataTable ChargerAvisExpedition(Guid expeditionId, List<Guid> listeDocumentId, List<string> champsImpression, out BusinessResult br);

        /// <summary>Charge les données du report Bordereau d'expédition</summary>
        /// <param name="expeditionId">Guid de l'expedition</param>
        /// <param name="listeDocumentId">Liste des documents colisés</param>
        /// <param name="champsImpression">Liste des noms des champs du report</param>
        /// <param name="listeColisageId">La liste des Guids de colisage</param>
        [OperationContract]
        DataTable ChargerBordereauExpedition(Guid expeditionId, List<Guid> listeDocumentId, List<Guid> listeColisageId, List<string> champsImpression, out BusinessResult br);

        /// <summary>Charge les données du report RécapPalette</summary>
        /// <param name="expeditionId">Guid de l'expedition</param>
        /// <param name="champsImpression">Liste des noms des champs du report</param>
        /// <param name="champsTri">Ordre de tri des champs du report</param>
        [OperationContract]
        DataTable ChargerRecapPalette(Guid expeditionId, List<string> champsImpression, Dictionary<string, RGIterationCst.RGOrdreTri> champsTri, out BusinessResult br);
    }
}
