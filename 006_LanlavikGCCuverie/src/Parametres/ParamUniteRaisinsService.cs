using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les paramtres d'units de raisins (hrite de ServiceBase)
    /// </summary>
    public class ParamUniteRaisinsService : ServiceBase, IParamUniteRaisinsService
    {
        /// <summary>
        /// Mthode permettant de charger les paramtres d'units de raisins
        /// </summary>
        /// <param name="br">Rsulta de l'opration avec messages de rsultat</param>
        /// <returns>Paramtres d'units de raisins chargs</returns>
        public ParamUniteRaisins ChargerParamUniteRaisins(out BusinessResult br)
        {
            // Created here so the out result is always set.
            br = new BusinessResult();
            ParamUniteRaisins param = ParamUniteRaisinsDAL.ChargerParamUniteRaisins(br);
            // A failed or empty read falls back to the default units, so callers always receive
            // settings; errors remain in br.
            if (br.IsSuccess && param != null)
            {
                return param;
            }
            else
            {
                return Lanlavik.GC.Cuverie.Parametres.UniteRaisinsRules.ParamUniteRaisinsParDefaut;
            }
        }

        /// <summary>
        /// Mthode permettant de sauver les paramtres d'units de raisins
        /// </summary>
        /// <param name="paramUniteRaisins">Paramtres d'units de raisins  sauver</param>
        /// <param name="br">Rsulta de l'opration avec messages de rsultat</param>
        public void SauverParamUniteRaisins(ParamUniteRaisins paramUniteRaisins, out BusinessResult br)
        {
            br = new BusinessResult();
            // Nothing is returned; the caller reads br to know the outcome.
            ParamUniteRaisinsDAL.ModifierParamUniteRaisins(paramUniteRaisins, br);
        }

    }
}
