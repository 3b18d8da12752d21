using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Coupage".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICoupageService : IServiceBase
    {
        /// <summary>
        /// Ajout ou modification d'un coupage.
        /// </summary>
        /// <param name="coupage">Le coupage à sauvegarder.</param>
        /// <param name="exoComptaSocieNegociant">Données de gestion de l'exercice de comptabilité matière en cours de saisie du coupage</param>
        [OperationContract]
        BusinessResult<Coupage> Sauver(Coupage coupage, ExoComptaMat exoComptaSocieNegociant);

        /// <summary>
        /// Charger une fiche coupage selon son identifiant.
        /// </summary>
        /// <param name="coupageId">Identifiant du coupage à charger.</param>
        [OperationContract]
        BusinessResult<Coupage> ChargerCoupageParId(Guid coupageId);

        /// <summary>
        /// Supprimer un coupage.
        /// </summary>
        /// <param name="coupageId">Identifiant du coupage à supprimer.</param>
        [OperationContract]
        BusinessResult SupprimerCoupageParId(Guid coupageId);
    }
}
