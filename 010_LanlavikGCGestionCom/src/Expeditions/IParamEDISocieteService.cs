using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Contract for EDI settings per company.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamEDISocieteService : IServiceBase
    {
        /// <summary>
        /// Charge une liste d'objet de type ParamEDISociete depuis un identifiant de société
        /// </summary>
        /// <param name="societeId">l'identifiant unique d'une société</param>
        [OperationContract]
        BusinessResult<ParamEDISociete> ChargerEDISociete(Guid societeId);

        /// <summary>
        /// Charge toutes les sociétés de type ParamEDISociete
        /// </summary>
        [OperationContract]
        List<ParamEDISociete> ChargerListeEDISociete(out BusinessResult br);

        /// <summary>
        /// Incrémente et renvoit la valeur du compteur CIP
        /// </summary>
        /// <param name="societeId">L'id de la société</param>
        [OperationContract]
        string IncrementerEtRenvoyerCompteurCIP(Guid societeId, out BusinessResult br);

        /// <summary>
        /// Sauvegarde l'objet ParamEDISociete
        /// </summary>
        /// <param name="paramEDI">L'instance de ParamEDISociete à sauvegarder</param>
        [OperationContract]
        BusinessResult SauverEDISociete(ParamEDISociete paramEDI);
    }
}
