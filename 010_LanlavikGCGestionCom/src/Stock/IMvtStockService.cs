using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de mvt de stock.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMvtStockService : IServiceBase
    {

        #region Méthodes Métier
        /// <see cref="IMvtStockService.SauverMvtStock"/>
        [OperationContract]
        void SauverMvtStock(
            MvtStock MvtStockASauver,
            out Guid idMvtStock,
            out BusinessResult businessResult);

        /// <see cref="IMvtStockService.ModifierMvtStock"/>
        [OperationContract]
        void ModifierMvtStock(
            MvtStock MvtStockAModifier,
            out BusinessResult businessResult);

        /// <see cref="IMvtStockService.SupprimerParId"/>
        [OperationContract]
        void SupprimerParId(
            Guid IdMvtStock,
            out BusinessResult businessResult);

        /// <see cref="IMvtStockService.ChargerListeIEnteteMvtListe"/>
        [OperationContract]
        List<EnteteMvtListe> ChargerListeIEnteteMvtListe(
            StockCst.IEnteteMvtSaisie saisie,
            out BusinessResult gestionErreur);
        
        /// <see cref="IMvtStockService.ChargerListeIEnteteMvtListeSelonAppli"/>
        [OperationContract]
        BusinessResult<List<EnteteMvtListe>> ChargerListeIEnteteMvtListeSelonAppli(
            StockCst.IEnteteMvtSaisie saisie,
            ERPApplicationEnum eRPApplication);

        /// <see cref="IMvtStockService.ExistenceNomenIdMvtStockDetail"/>
        [OperationContract]
        Boolean ExistenceNomenIdMvtStockDetail(Guid nomenclatureId, out BusinessResult gestionErreur);

        /// <see cref="IMvtStockService.ChargerMvtStock"/>
        [OperationContract]
        MvtStock ChargerMvtStock(Guid idTechniqueACharger, out BusinessResult businessResult);

        /// <see cref="IMvtStockService.ChargerListeMvtStockDetailSuivantProduitId"/>
        [OperationContract]
        List<MvtStockDetail> ChargerListeMvtStockDetailSuivantProduitId(
            Guid ProduitId,
            Guid LotId,
            out BusinessResult businessResult);
        
        /// <see cref="IMvtStockService.ChargerMvtStockParNrPiece"/>
        [OperationContract]
        MvtStock ChargerMvtStockParNrPiece(int nrPiece, out BusinessResult businessResult);
        #endregion Méthodes Métier
        
        #region Méthodes non métier

        /// <see cref="IMvtStockService.EstMvtStockDetail"/>
        [OperationContract]
        BusinessResult<bool> EstMvtStockDetail(Guid produitId);

        /// <see cref="IMvtStockService.ChangerEtatSynchroId"/>
        [OperationContract]
        BusinessResult ChangerEtatSynchroId(Guid mvtStockDetailId, String etatSynchronisationId);
        #endregion Méthodes non métier


    }
}
