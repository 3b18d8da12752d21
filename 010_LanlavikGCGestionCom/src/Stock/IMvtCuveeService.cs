using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface de service MvtCuveeService
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMvtCuveeService : IServiceBase
    {
        #region Méthodes

        /// <see cref="IMvtCuveeService.AjouterMvtCuvee"/>
        [OperationContract]
        void AjouterMvtCuvee(
            MvtCuvee mvtCuvee,
            out int nrPiece,
            out BusinessResult gestionErreurs);

        /// <see cref="IMvtCuveeService.ModifierMvtCuvee"/>
        [OperationContract]
        void ModifierMvtCuvee(
            MvtCuvee mvtCuvee,
            out BusinessResult gestionErreurs);

        /// <see cref="IMvtCuveeService.ChargerMvtCuveeParID"/>
        [OperationContract]
        MvtCuvee ChargerMvtCuveeParID(
            Guid mvtCuveeId,
            out BusinessResult gestionErreurs);

        /// <see cref="IMvtCuveeService.SupprimerParId"/>
        [OperationContract]
        void SupprimerParId(
            Guid Id,
            out BusinessResult gestionErreurs);
        #endregion Méthodes
    }
}
