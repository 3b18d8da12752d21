using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Agenda.Planning.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
    /// <summary>
    /// Accès aux données pour les paramètres du planning.
    /// </summary>
    public class ParamPlanningService : ServiceBase, IParamPlanningService
    {
        #region Méthodes IParamPlanning

        /// <summary>
        /// Charge les paramètres du planning.
        /// </summary>
        /// <returns>Paramètres généraux du planning.</returns>
        public BusinessResult<ParamPlanning> ChargerParamPlanning()
        {
            // A missing row is not an error. It comes back as a successful result with a null
            // Value.
            var resultat = ParamPlanningDAL.ChargerParamPlanning();
            
            // Valeur du paramètre, par défaut.
            if (resultat.Value == null && resultat.IsSuccess)
            {
                // Defaults are supplied only on success, so a failed load keeps its null Value and
                // its errors.
                resultat.Value = ParamPlanningRules.Initialiser();
            }
            
            return resultat;
        }

        /// <summary>
        /// Modifie l'affichage des tâches dans l'agenda.
        /// </summary>
        /// <param name="estAffichageTachesActif">Etat de l'affichage</param>
        /// <returns>Résultat d'initialisation</returns>
        public BusinessResult ModifierVisibiliteTachesAgenda(bool estAffichageTachesActif)
        {
            // Only the task-visibility flag changes here. The other planning settings stay as they
            // are.
            return ParamPlanningDAL.ModifierVisibiliteTachesAgenda(estAffichageTachesActif);
        }

        /// <summary>
        /// Sauver les paramètres du planning.
        /// </summary>
        /// <param name="paramPlanning">Paramètres généraux du planning.</param>
        /// <returns>Résultat de la sauvegarde.</returns>
        public BusinessResult SauverParamPlanning(ParamPlanning paramPlanning)
        {
            return ParamPlanningDAL.SauverParamPlanning(paramPlanning);
        }

        #endregion
    }
}
