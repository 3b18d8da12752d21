using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les paramtres de dgorgement (hrite de ServiceBase)
    /// </summary>
    public class ParamDegorgementService : ServiceBase, IParamDegorgementService
    {
        /// <summary>
        /// Mthode permettant de sauver les paramtres de dgorgement
        /// </summary>
        /// <param name="paramDegorgement">Paramtres de dgorgement  sauver</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SauverParamDegorgement(ParamDegorgement paramDegorgement)
        {
            // The settings are saved without checks in this service.
            return ParamDegorgementDAL.SauverParamDegorgement(paramDegorgement);
        }

        /// <summary>
        /// Mthode permettant de charger les paramtres de dgorgement
        /// </summary>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<ParamDegorgement> ChargerParamDegorgement()
        {
            // Loading is delegated straight to the data layer.
            return ParamDegorgementDAL.ChargerParamDegorgement();
        }
    }
}
