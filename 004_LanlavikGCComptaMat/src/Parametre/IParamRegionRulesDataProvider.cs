using Lanlavik.Data;
using System;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Data source used to validate the settings before electronic DRM filing is switched on for a
    /// bonded warehouse.
    /// </summary>
    public interface IParamRegionRulesDataProvider
    {
        /// <summary>
        /// Controler si le paramétrage dans le cadre de l'activation de la DRM dématérialisée est valable
        /// </summary>
        /// <param name="entrFisc">Entrepôt fiscal en paramètre</param>
        /// <returns>BusinessResult</returns>
        BusinessResult ControlerActivationDRMDematerialisation(EntrFisc entrFisc);
    }
}
