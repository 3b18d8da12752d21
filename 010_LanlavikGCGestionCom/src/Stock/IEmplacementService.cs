using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Emplacements".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IEmplacementService : IServiceBase
    {
        /// <summary>
        /// Charger liste d’emplacements par dépôt
        /// </summary>
        /// <param name="DepotId"> id de dépot</param>
        /// <param name="gestionErreurs"></param>
        [OperationContract]
        List<Emplacement> ChargerLstEmplacementsParDepot(Guid DepotId, out BusinessResult gestionErreurs);
        
        /// <summary>
        /// Charger liste des emplacements
        /// </summary>
        /// <param name="gestionErreurs"></param>
        [OperationContract]
        List<Emplacement> ChargerLstEmplacement(out BusinessResult gestionErreurs);

        /// <summary>
        /// Permet de charger les données d'un emplacement 
        /// </summary>
        /// <param name="emplacementId"></param>
        [OperationContract]
        BusinessResult<Emplacement> ChargerEmplacementParId(Guid emplacementId);
        /// <summary>
        /// Charger la liste des emplacements par défaut
        /// </summary>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        [OperationContract]
        List<EmplacementDepotDefaut> ListeEmplacementParDefaut(out BusinessResult gestionErreurs);
    }
}
