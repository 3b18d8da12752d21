using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// WCF contract for the point-of-sale printouts. Several operations return an untyped
    /// DataTable, wrapped or not in BusinessResult, so column names are agreed only between the
    /// service and the report that reads them. Renaming a column breaks the printout without any
    /// compile error. In the breakdown operations dateDebut is nullable, while dtCloture is always
    /// required and ends the period.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionTPVService : IServiceBase
    {
        /// <summary>
        /// Service permettant de charger la liste des journées caisses pour les éditions
        /// </summary>
        /// <param name="impressionCritere"></param>
        /// <param name="typeEdition"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        List<ImpressionTPVJourneeCaisse> ChargerListe(ImpressionTPVCritereFiltre impressionCritere, TPVCst.TypeEditionEnum typeEdition, out BusinessResult br);

        /// <summary>
        /// service permettant de charger la liste des mvtEspece en fonction d'un critère de filtre (TPV)
        /// </summary>
        /// <param name="impressionCritere"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        DataTable ChargerListeMvtEspece(ImpressionTPVCritereFiltre impressionCritere, out BusinessResult br);

        /// <summary>
        /// Service permettant de charger un remboursement
        /// </summary>
        /// <param name="remboursementId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<DataTable> ChargerRemboursement(Guid remboursementId);

        /// <summary>
        /// Service permettant de récuperer la table printResultat contenant la ventilation des reglement de remboursement par type de mode. <br />
        /// Chargement de la table correspondant aux règlements remboursements de la table RemboursementReglementCumul.
        /// </summary>
        /// <param name="societeId">Societe Id</param>
        /// <param name="dateDebut">Date de debut</param>
        /// <param name="dtCloture">Date de fin</param>
        /// <param name="siteId">Site Id</param>
        /// <returns>Retourne table printResultat</returns>
        [OperationContract]
        BusinessResult<DataTable> ChargerVentilationReglementRemboursement(Guid societeId, Guid siteId, DateTime? dateDebut, DateTime dtCloture);

        /// <summary>
        /// Service permettant de récuperer la table printResultat contenant la ventilation des mvtEspece par type. <br />
        /// Chargement de la table correspondant aux mvtEspece de la table MvtEspeceCumul.
        /// </summary>
        /// <param name="societeId">Societe Id</param>
        /// <param name="dateDebut">Date de debut</param>
        /// <param name="dtCloture">Date de fin</param>
        /// <param name="siteId">Site Id</param>
        /// <returns>Retourne table printResultat</returns>
        [OperationContract]
        BusinessResult<DataTable> ChargerVentilationMvtEspece(Guid societeId, Guid siteId, DateTime? dateDebut, DateTime dtCloture);

        /// <summary>
        /// Service permettant de charger les données de l'edition de la clôture mensuelle
        /// </summary>
        /// <param name="societeId"></param>
        /// <param name="siteId"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<DataTable> ChargerEditionMensuelle(Guid societeId, Guid siteId, DateTime dt);
    }
}
