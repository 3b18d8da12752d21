using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les paramtres de mises en bouteilles (hrite de ServiceBase)
    /// </summary>
    public class ParamMiseBtService : ServiceBase, IParamMiseBtService
    {
        /// <summary>
        /// Mthode permettant de charger les paramtres de mises en bouteilles
        /// </summary>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<ParamMiseBt> ChargerParamMiseBt()
        {
            // Loading is delegated straight to the data layer.
            return ParamMiseBtDAL.ChargerParamMiseBt();
        }

        /// <summary>
        /// Mthode permettant de sauver les paramtres de mises en bouteilles
        /// </summary>
        /// <param name="paramMiseBt">Paramtres de mises en bouteilles  sauver</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SauverParamMiseBt(ParamMiseBt paramMiseBt)
        {
            // Saving is delegated without validation in this service.
            return ParamMiseBtDAL.SauverParamMiseBt(paramMiseBt);
        }
    }
}
