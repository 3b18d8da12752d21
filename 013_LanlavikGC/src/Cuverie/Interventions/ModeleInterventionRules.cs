/*
 * Validation, initialisation and duplication for intervention models. Controler runs three
 * independent presence checks on Code, Libelle and TypeMvtId, so one call can attach up to three
 * errors. Each error goes on its own property under the model's entry in the result.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
    using Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
    using Lanlavik.GC.Cuverie;
    using Lanlavik.Data;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;

    public static class ModeleInterventionRules
    {
        public static void Controler(ModeleIntervention modeleInterventionAControler, BusinessResult br)
        {
            if (StringHelper.IsNullOrEmpty(modeleInterventionAControler.Code))
            {
                // The property is named by the literal string "Code", so renaming the property
                // means updating this string. The same holds for the two checks below.
                br.EntitiesRef[modeleInterventionAControler].PropertiesRef["Code"].Violations.Add(ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, ErreursCommunesCV.CodeObligatoire);
            }

            if (StringHelper.IsNullOrEmpty(modeleInterventionAControler.Libelle))
            {
                br.EntitiesRef[modeleInterventionAControler].PropertiesRef["Libelle"].Violations.Add(ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, ErreursCommunesCV.LibelleObligatoire);
            }

            if (StringHelper.IsNullOrEmpty(modeleInterventionAControler.TypeMvtId))
            {
                br.EntitiesRef[modeleInterventionAControler].PropertiesRef["TypeMvtId"].Violations.Add(ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.ModelesInterventions.TypeMvtObligatoire);
            }
        }

        /// <summary>
        /// Initialise les valeurs par défaut de l'objet
        /// </summary>
        /// <param name="modeleInterventionAInitialiser">L'objet qui agrège toutes les informations sur le modèle d'intervention</param>
        public static void Initialiser(ModeleIntervention modeleInterventionAInitialiser)
        {
            // Only the Id is set here. Code, Libelle and TypeMvtId get no default, so they must be
            // supplied before Controler can pass.
            modeleInterventionAInitialiser.Id = Guid.NewGuid();
        }

        public static ModeleIntervention DupliquerEntiteModeleIntervention(ModeleIntervention modeleInterventionADupliquer)
        {
            var modeleIntervention = new ModeleIntervention();
            // Returns a new model filled by CloneableManager.DeepCopy from the argument rather
            // than the argument itself.
            CloneableManager.DeepCopy(modeleInterventionADupliquer, modeleIntervention);

            return modeleIntervention;
        }
    }
}
