using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les paramtres des fonts sucres (hrite de ServiceBase)
    /// </summary>
    public class ParamFonteSucreService : ServiceBase, IParamFonteSucreService
    {
        /// <summary>
        /// Mthode permettant de charger de charger les paramtres des fonts sucres
        /// </summary>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<ParamFonteSucre> ChargerParamFonteSucre()
        {
            return ParamFonteSucreDAL.ChargerParamFonteSucre();
        }

        /// <summary>
        /// Mthode permettant de sauver les paramtres des fonts sucres
        /// </summary>
        /// <param name="paramFonteSucre">Paramtres des fonts sucres  sauver</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SauvegarderParamFonteSucre(ParamFonteSucre paramFonteSucre)
        {
            return ParamFonteSucreDAL.SauvegarderParamFonteSucre(paramFonteSucre);
        }
    }
}
