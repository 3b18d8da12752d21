using System;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
        /// <summary>
        /// Interface de service MvtDiversService
        /// </summary>
        [ServiceContract]
        [StandardFaults]
        public interface IMvtDiversService : IServiceBase
        {
        #region Mouvements Divers

        /// <see cref="IMvtDiversService.Sauver"/>
        [OperationContract]
        void Sauver(
            Divers mvtDiversASauver,
            ExoComptaMat exoComptaSocieNegociant,
            out Guid? idNouvMvtDivers,
            out BusinessResult gestionErreurs,
            bool aSynchroniser);

        /// <see cref="IMvtDiversService.ChargerParId"/>
        [OperationContract]
        Divers ChargerParId(
            Guid mvtDiversId,
            out BusinessResult gestionErreurs);

        /// <see cref="IMvtDiversService.SupprimerParId"/>
        [OperationContract]
        void SupprimerParId(
            Guid mvtDiversId,
            Guid mvtStockId,
            Guid? mvtComptaMatId,
            Guid? interventionId,
            out BusinessResult gestionErreurs);


        /// <summary>
        /// Si le mouvement divers paramétré correspond aux types de mouvements qui transfèrent les contenus VINIV TSV et VINIV LIES des DRM COMPTABILISE
        /// </summary>
        [OperationContract]
        BusinessResult<bool> MvtDiversCorrespondDRMComptabilise(Guid mvtDiversId);
        #endregion Mouvements Divers
    }
}
