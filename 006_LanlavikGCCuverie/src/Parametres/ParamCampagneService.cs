using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Single-record settings for the season: one load with no key, and a save that only updates.
    /// </summary>
    public class ParamCampagneService : Lanlavik.ServiceModel.ServiceBase, IParamCampagneService
    {
        /// <summary>
        /// Charger le parametre campagne
        /// </summary>
        /// <param name="br">Data Access Session</param>
        /// <returns>Parametre campagne en base de données</returns>
        public ParamCampagne ChargerParamCampagne(out BusinessResult br)
        {
            br = new BusinessResult();

            // Loads the single settings record with no key. Failures are reported in br.
            return ParamCampagneDAL.ChargerParamCampagne(br);
        }

        /// <summary>
        /// Sauvegarder le paramètre campagne
        /// </summary>
        /// <param name="paramCampagne">Nouveau paramètre</param>
        /// <param name="br">Data Access Session</param>
        public void SauverParamCampagne(ParamCampagne paramCampagne, out BusinessResult br)
        {
            br = new BusinessResult();

            // Modify only, never insert, so the record is expected to exist already.
            ParamCampagneDAL.ModifierParamCampagne(paramCampagne, br);
        }
    }
}
