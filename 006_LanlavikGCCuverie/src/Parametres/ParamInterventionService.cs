using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Default settings used when creating an intervention model, together with their oenological
    /// destocking depots.
    /// </summary>
    public class ParamInterventionService : Lanlavik.ServiceModel.ServiceBase, IParamInterventionService
    {
        /// <summary>
        /// Charger le parametre modèle intervention
        /// </summary>
        /// <param name="br">Data Access Session</param>
        /// <returns>Parametre par défaut lors de la création d'un modèle d'intervetion</returns>
        public ParamIntervention ChargerParamIntervention(out BusinessResult br)
        {
            br = new BusinessResult();
            using (var session = new GCDataAccessSession(br, typeof(ParamInterventionService)))
            {
                // This DAL returns its own result, which is merged into br instead of sharing it.
                var result = ParamInterventionDAL.ChargerParamIntervention();
                br.Merge(result);

                // Depots are loaded only if settings exist. When the settings are missing, the
                // session is not completed and null is returned.
                if (br.IsSuccess && result.Value != null)
                {
                    var durs = ParamInterventionDAL.ChargerDepotsDestockageOenologique();
                    br.Merge(durs);
                    if (br.IsSuccess)
                    {
                        // Depots are appended to the list already held by the loaded object. They
                        // are not replaced.
                        result.Value.ListeDepotDestockageEntreprise.AddRange(durs.Value);
                        session.Complete();
                    }
                }
                // The value is returned even when depot loading failed. Callers must check br.
                return result.Value;
            }
        }

        /// <summary>
        /// Sauvegarder le paramètre modèle intervention
        /// </summary>
        /// <param name="paramIntervention">Nouveau paramètre</param>
        /// <param name="br">Data Access Session</param>
        public void SauverParamIntervention(ParamIntervention paramIntervention, out BusinessResult br)
        {
            // br is the DAL result itself. No session or control wraps the update.
            br = ParamInterventionDAL.ModifierParamIntervention(paramIntervention);
        }

        /// <summary>
        /// Fonction lancée dans un thread asynchrone : méthode Fire-and-forget puisque le client n'a pas besoin d'avoir la réponse sur ce flux attendue
        /// </summary>
        /// <param name="profilMesuresId">ProfilMesuresId</param>
        public void SauverEditionApportProfilMesuresIdOneWay(Guid? profilMesuresId)
        {
            // No result is returned to the caller, so any failure here goes unseen by the client.
            ParamInterventionDAL.SauverEditionApportProfilMesuresId(profilMesuresId);
        }
    }
}
