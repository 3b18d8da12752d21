using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// ParamUniteContenu.
    /// </summary>
    public class ParamUniteContenuService : ServiceBase, IParamUniteContenuService
    {
        /// <summary>
        /// Charge le paramètre global de l'unité de contenu.
        /// </summary>
        public ParamUniteContenu ChargerParamUniteContenu(out BusinessResult br)
        {
            br = new BusinessResult();

            // A failed load or a missing row both end in the default setting, so callers never
            // receive null.
            ParamUniteContenu paramUniteContenu = ParamUniteContenuDAL.ChargerParamUniteContenu(br);

            // The default is returned even when br reports an error; the caller must check br to
            // tell a stored value from a fallback.
            return br.IsSuccess && paramUniteContenu != null ? paramUniteContenu : UniteContenuRules.ParamUniteContenuParDefaut;
        }

        /// <summary>
        /// Charge le paramètre global de l'unité de contenu.
        /// </summary>
        public BusinessResult<ParamUniteContenu> ChargerParamUniteContenu()
        {
            var result = new BusinessResult<ParamUniteContenu>();
            BusinessResult br;

            var paramUniteContenu = ChargerParamUniteContenu(out br);
            // Merging carries the load errors over; on failure the fallback value is not put in
            // Value.
            result.Merge(br);

            if (result.IsSuccess == false)
            {
                return result;
            }
            
            result.Value = paramUniteContenu;
            return result;
        }

        /// <summary>
        /// Sauvegarde le paramètre global de l'unité de contenu.
        /// </summary>
        public void SauverParamUniteContenu(ParamUniteContenu paramUniteContenu, out BusinessResult br)
        {
            br = new BusinessResult();
            // Any failure is reported only through br; nothing is thrown to the caller.
            ParamUniteContenuDAL.ModifierParamUniteContenu(paramUniteContenu, br);
        }
    }
}
