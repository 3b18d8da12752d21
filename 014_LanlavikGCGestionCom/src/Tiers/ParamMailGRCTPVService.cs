using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service des paramètres pour envoyer les mails lors de l'utilisation de la GRC
    /// </summary>
    public class ParamMailGRCTPVService : ServiceBase, IParamMailGRCTPVService
    {
        /// <summary>
        /// Returns whatever the data layer returns, with no added loading or checks.
        /// </summary>
        public BusinessResult<ParamMailGRCTPV> Charger()
        {
            return ParamMailGRCTPVDAL.Charger();
        }

        public BusinessResult Sauver(ParamMailGRCTPV paramMailGRCTPV)
        {
            // A null settings object is rejected here, before anything reaches the data layer.
            Lanlavik.Requires.NotNull(paramMailGRCTPV, nameof(paramMailGRCTPV));
            return ParamMailGRCTPVDAL.Sauver(paramMailGRCTPV);
        }
    }
}
