using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les paramtres de chaptalisation (hrite de ServiceBase)
    /// </summary>
    public class ParamChaptalisationService : ServiceBase, IParamChaptalisationService
    {
        /// <summary>
        /// Mthode permettant de charger les paramtres de chaptalisation
        /// </summary>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<ParamChaptalisation> ChargerParamChaptalisation()
        {
            // Loading is delegated without any checks in this service.
            return ParamChaptalisationDAL.ChargerParamChaptalisation();
        }

        /// <summary>
        /// Mthode permettant de sauver les paramtres de chaptalisation
        /// </summary>
        /// <param name="paramChaptalisation">Paramtres de chaptalisation  sauver</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SauverParamChaptalisation(ParamChaptalisation paramChaptalisation)
        {
            // The settings are passed on without validation; any checks belong to the data layer.
            return ParamChaptalisationDAL.SauverParamChaptalisation(paramChaptalisation);
        }
    }
}
