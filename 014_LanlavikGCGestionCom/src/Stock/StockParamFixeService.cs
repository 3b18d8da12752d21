/*
 * Loads the fixed stock reference lists: storage units, stock-movement natures and apposition
 * modes. Each method creates a fresh BusinessResult and passes it to the matching data-access
 * call, which records any error there.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Gestion;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock.Rules;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class StockParamFixeService : ServiceBase, IStockParamFixeService
    {

        /// <summary>
        /// Each loader passes the result it has just created to the data layer, so the caller
        /// checks gestionErreurs to see whether the returned list is valid.
        /// </summary>
        public List<UniteStock> ChargerListeUniteStock(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return UniteStockDAL.ChargerListeUniteStock(gestionErreurs);
        }
        public List<MvtStockNature> ChargerListeMvtStockNature(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return MvtStockNatureDAL.ChargerListeMvtStockNature(gestionErreurs);
        }
        public List<AppositionMode> ChargerListeAppositionMode(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return AppositionModeDAL.ChargerListeAppositionMode(gestionErreurs);
        }

    }


}
