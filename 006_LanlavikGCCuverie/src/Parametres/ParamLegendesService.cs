using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les paramtres de lgendes (hrite de ServiceBase)
    /// </summary>
    public class ParamLegendesService : ServiceBase, IParamLegendesService
    {
        /// <summary>
        /// Mthode permettant de charger les paramtres de lgendes
        /// </summary>
        /// <param name="br">Rsulta de l'opration avec messages de rsultat</param>
        /// <returns>Paramtres de lgendes chargs</returns>
        public ParamLegendes ChargerParamLegendes(out BusinessResult br)
        {
            // Created here so the out result is always set before the data layer adds messages.
            br = new BusinessResult();
            return ParamLegendesDAL.ChargerParamLegendes(br);
        }

        /// <summary>
        /// Mthode permettant de sauver les paramtres de lgengdes
        /// </summary>
        /// <param name="paramLegendes">Paramtres de lgendes  sauver</param>
        /// <param name="br">Rsulta de l'opration avec messages de rsultat</param>
        public void SauverParamLegendes(ParamLegendes paramLegendes, out BusinessResult br)
        {
            br = new BusinessResult();
            // Nothing is returned; the caller must check br to know whether the save worked.
            ParamLegendesDAL.ModifierParamLegendes(paramLegendes, br);
        }

        /// <summary>
        /// Mthode permettant de donner l'ID de la lgende courante
        /// </summary>
        /// <returns>ID de la lgende courante</returns>
        public BusinessResult<Guid?> DonnerLegendeCouranteId()
        {
            // A null Value means no current legend is set.
            return ParamLegendesDAL.DonnerLegendeCouranteId();
        }

        /// <summary>
        /// Mthode permettant de sauver l'ID de la lgende courante
        /// </summary>
        /// <param name="legendeCouranteId">ID de la lgende courante</param>
        public void SauverLegendeCouranteIdOneWay(Guid? legendeCouranteId)
        {
            // No result is returned, so a failure here never reaches the caller.
            ParamLegendesDAL.SauverLegendeCouranteId(legendeCouranteId);
        }
    }
}
