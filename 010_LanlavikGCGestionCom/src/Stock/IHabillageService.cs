using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Habillages".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IHabillageService : IServiceBase
    {
        /// <summary>
        /// Charger un habillage par son id
        /// </summary>
        /// <param name="id">Id de l'habillage</param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        [OperationContract]
        Habillage ChargerParId(Guid id, out BusinessResult gestionErreurs);

        /// <summary>
        /// Sauvegarde d'un habillage
        /// </summary>
        /// <param name="habillage">habillage à sauvegarder</param>
        /// <param name="exoComptaSocieNegociant">Données de gestion de l'exercice de comptabilité matière en cours de saisie de l'habillage</param>
        /// <param name="id"></param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        [OperationContract]
        void Sauver(Habillage habillage, ExoComptaMat exoComptaSocieNegociant, out Guid id, out BusinessResult gestionErreurs);

        /// <summary>
        /// Supprimer un habillage
        /// </summary>
        /// <param name="habillage">Habillage à supprimer</param>
        /// <param name="gestionErreurs"></param>
        [OperationContract]
        void Supprimer(Habillage habillage, out BusinessResult gestionErreurs);

        /// <summary>
        /// Vérifier si l'habillage existe
        /// </summary>
        /// <param name="id">Id de l'habillage</param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        [OperationContract]
        bool Exister(Guid id, out BusinessResult gestionErreurs);

        /// <summary>
        /// Charger les habillages
        /// </summary>
        [OperationContract]
        BusinessResult<List<Habillage>> ChargerHabillages();
    }
}
