using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les paramtres d'apprciation (hrite de ServiceBase)
    /// </summary>
    public class ParamAnalyseService : ServiceBase, IParamAnalyseService
    {
        /// <summary>
        /// Mthode permettant de charger les paramtres d'apprciation
        /// </summary>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<ParamAnalyse> ChargerParamAnalyse()
        {
            // Reading settings is delegated straight to the data layer, which builds the result.
            return ParamAnalyseDAL.ChargerParamAnalyse();
        }

        /// <summary>
        /// Mthode permettant de sauver le profil de mesures de l'dition de dgustation
        /// </summary>
        /// <param name="profilMesuresId">ID du profil de mesures  sauver</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SauverEditionDegustationProfilMesuresId(Guid? profilMesuresId)
        {
            // A null Id is passed on unchanged to the data layer.
            return ParamAnalyseDAL.SauverEditionDegustationProfilMesuresId(profilMesuresId);
        }

    }
}
