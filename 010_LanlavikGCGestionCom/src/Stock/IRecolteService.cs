using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de gestion des recoltes
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRecolteService:
        IServiceBase
    {
        #region Méthodes Métier

        /// <see cref="IRecolteService.ChargerRecolteParId"/>
        [OperationContract]
        Recolte ChargerRecolteParId(Guid Id, out BusinessResult businessResult);

        /// <see cref="IRecolteService.SupprimerRecolteParId"/>
        [OperationContract]
        void SupprimerRecolteParId(Guid Id, out BusinessResult businessResult);

        /// <see cref="IRecolteService.SauverRecolte"/>
        [OperationContract]
        void SauverRecolte(Recolte recolteASauver, ExoComptaMat exoComptaSocieNegociant, out int NrPiece, out BusinessResult businessResult);

        /// <see cref="IRecolteService.ModifierRecolte"/>
        [OperationContract]
        BusinessResult ModifierRecolte(Recolte recolteAModifier, ExoComptaMat exoComptaSocieNegociant);
        
        /// <see cref="IRecolteService.DerniereRecolteUniteVol"/>
        [OperationContract]
        StockCst.UnitesVolEnum DerniereRecolteUniteVol(out BusinessResult businessResult);

        /// <see cref="IRecolteService.ExisteRecolteMillesime"/>
        [OperationContract]
        bool ExisteRecolteMillesime(DateTime dt, out BusinessResult erreurRecolte);
        #endregion Méthodes Métier

    }
}
