using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Utilitaires.Lookup
{
    /// <summary>
    /// Lookup des exercices de saisie des eventuelles purges pour une entreprise pour un exercice donné
    /// </summary>
    public class ExerciceLookupModule : UICustomLookupModule<ExerciceLookupModule, ExoComptaSocie, ExoComptaSocieView,
        Guid, ExerciceLookupParam>
    {
        /// <summary>
        /// Chargement de la liste des exercices pour le lookup
        /// </summary>
        protected override IEnumerable<ExoComptaSocie> LoadEntities()
        {
            // The choice list is built from the exercises passed in the parameters and filtered
            // for the company and the Cuverie settings.
            var parametres = this.Params.Entity;
            return PurgeHistoriqueRules.LireListeChoixExercicesSupprimablesEntreprise(parametres.ListeExercices, parametres.EntrepriseId, parametres.CuverieActive, parametres.DateActivationCuverie);
        }

        /// <summary>
        /// Converti une entité en clef
        /// </summary>
        protected override Guid EntityToKey(ExoComptaSocie entity)
        {
            // A null entity maps to Guid.Empty, so an empty selection has a key.
            if (entity != null)
                return entity.Id;

            return Guid.Empty;
        }

        /// <summary>
        /// Converti une clef en entité
        /// </summary>
        protected override ExoComptaSocie KeyToEntity(Guid key)
        {
            // The two sentinel ids are not real exercises, so they are rebuilt here as bare
            // entities carrying only the id instead of being fetched from the service.
            if (key.IsEqual(PurgeHistoriqueRules.AucunExerciceId))
            {
                return new ExoComptaSocie { Id = PurgeHistoriqueRules.AucunExerciceId };
            }
            if (key.IsEqual(PurgeHistoriqueRules.PasDeSuppressionId))
            {
                return new ExoComptaSocie { Id = PurgeHistoriqueRules.PasDeSuppressionId };
            }
            // Any other key is loaded through the service; a failed result is handed to
            // CheckBusinessResult before its value is returned.
            var br = this.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceParExerciceId(key);
            this.CheckBusinessResult(br);
            return br.Value;
        }

        /// <summary>
        /// Converti une vue en texte
        /// </summary>
        protected override string ViewToText(ExoComptaSocieView view)
        {
            var value = "";

            if (view != null)
            { 
                // The label also depends on the list of exercises already purged, so the same
                // exercise can be labelled differently from one parameter set to another.
                value = PurgeHistoriqueRules.FormaterLibelleExercice(view.Entity, this.Params.Entity.ListeExercicesPurgesOK);
            }
            return value;
        }
    }
}
