using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// WCF contract for the fixed stock reference lists: stock units, stock movement natures and
    /// apposition modes. The lists are loaded read-only and come back with an out BusinessResult,
    /// which the caller checks before using them.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IStockParamFixeService : IServiceBase
    {
        #region ChargerListeUniteStock

        /// <summary>
        /// Méthode permettant de renvoyer la liste des unité de stock
        /// </summary>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        [OperationContract]
        List<UniteStock> ChargerListeUniteStock(out BusinessResult gestionErreurs);

        #endregion

        #region ChargerListeMvtStockNature

        /// <summary>
        /// Méthode permettant de renvoyer la liste des mvt stock nature
        /// </summary>
        /// <param name="gestionErreurs"></param>
        [OperationContract]
        List<MvtStockNature> ChargerListeMvtStockNature(out BusinessResult gestionErreurs);

        #endregion

        #region ChargerListeAppositionMode

        /// <summary>
        /// Méthode permettant de renvoyer la liste des MvtStockAppositionMode
        /// </summary>
        /// <param name="gestionErreurs"></param>
        [OperationContract]
        List<AppositionMode> ChargerListeAppositionMode(out BusinessResult gestionErreurs);

        #endregion

    }
}
