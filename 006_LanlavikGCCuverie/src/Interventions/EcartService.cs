using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using IW.Data;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Cuverie.Interventions.DAL;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Service for stock discrepancies recorded against movement details or interventions.
    /// </summary>
    public class EcartService : ServiceBase, IEcartService
    {
        /// <summary>
        /// Récupérer la liste des écarts en fonction d'un mouvement détail
        /// </summary>
        /// <param name="mvtDetailId">Identifiant du mouvement détail correspondant à l'écart que l'on souhaite récupérer</param>
        /// <param name="br">Résultat de la charge</param>
        /// <returns>Liste d'écarts</returns>
        public List<Ecart> ChargerListeEcartsParMvtDetailId(Guid mvtDetailId, out BusinessResult br)
        {
            // A new result is created on every call so that the data access layer records this
            // call's outcome on it.
            br = new BusinessResult();
            return EcartDAL.ChargerListeEcartsParMvtDetailId(mvtDetailId, br);
        }

        /// <summary>
        /// Récupérer les ids des écarts pour les lesquels ont a une intervention sur leur mouvement detail
        /// </summary>
        /// <param name="listeContenusIds">Liste d'identifiants des contenus concernés</param>
        /// <returns>Liste d'ids d'écarts</returns>
        public static BusinessResult<List<Guid>> DonnerEcartsQuiSontInterventionsParContenusIds(List<Guid> listeContenusIds)
        {
            // This method is static, so it runs without a service instance and returns the data
            // access BusinessResult directly.
            return EcartDAL.DonnerEcartsQuiSontInterventionsParContenusIds(listeContenusIds);
        }

        /// <summary>
        /// Récupérer un écart avec son intervention grâce à son identifiant
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="br">Résultat de la charge</param>
        /// <returns>Ecart récupéré</returns>
        public Ecart ChargerEcartParInterventionId(Guid interventionId, out BusinessResult br)
        {
            // Fresh result per call, filled in by the data access layer.
            br = new BusinessResult();
            return EcartDAL.ChargerEcartParInterventionId(interventionId, br);
        }

        /// <summary>
        /// Sauver l'écart
        /// </summary>
        /// <param name="ecart">Ecart à sauvegarder</param>
        /// <param name="interventionId">Identifiant de l'intervention si on est dans la sauvegarde d'un écart issu d'une intervention sinon Null</param>
        /// <param name="mvtDetailId">Identifiant d'un mouvement detail si on sauvage un écart à partir d'un mouvement detail</param>
        /// <param name="br">Résultat de la sauvegarde</param>
        public void SauverEcart(Ecart ecart, Guid? interventionId, Guid? mvtDetailId, out BusinessResult br)
        {
            // Both the update and any insert write to this same result, so it reflects the last
            // step that ran.
            br = new BusinessResult();
            // Order matters here: an update is tried first. The insert runs only if the update
            // returned false and the result still reports success. If the update failed with an
            // error recorded in br, no insert is attempted, so a failed update cannot turn into a
            // duplicate insert. Reversing the order, or dropping the IsSuccess check, would break
            // this rule.
            if (!EcartDAL.ModifierEcart(ecart, br) && br.IsSuccess)
            {
                //cas où l'on à pas de correction intervention
                EcartDAL.AjouterEcart(ecart, interventionId, mvtDetailId, br);
            }
        }

        /// <summary>
        /// Supprimer les écarts sur un contenu qui n'ont pas d'intervention associée
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu où l'on souhaite supprimer les écarts</param>
        /// <param name="br">Résultat de la suppression</param>
        public void SupprimerEcartsQuiNeSontPasInterventionsParContenuId(Guid contenuId, out BusinessResult br)
        {
            // Fresh result per call. Discrepancies linked to an intervention are kept, and only
            // the others on this content are deleted.
            br = new BusinessResult();
            EcartDAL.SupprimerEcartsQuiNeSontPasInterventionsParContenuId(contenuId, br);
        }
    }
}
