namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.Data;
    using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
    using Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
    using Lanlavik.GC.Cuverie;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;

    public static class ModeleOperationRules
    {
        public static void Controler(ModeleOperation modeleOperationAControler, BusinessResult br)
        {
            // Vérification qu'au moins 1/3 de l'opération est renseigné
            // (sinon vaut dire que l'opération est vide et n'a pas été initialiser !
            if (GuidHelper.IsNullOrEmpty(modeleOperationAControler.TypeOperationId) && GuidHelper.IsNullOrEmpty(modeleOperationAControler.PdtOenoId) && GuidHelper.IsNullOrEmpty(modeleOperationAControler.MaterielId))
            {
                // The return skips the dose check, because an empty template has no product.
                br.EntitiesRef[modeleOperationAControler].Violations.Add(BusinessErrorKindsCuverie.ModelesOperations.ModeleOperationIncomplet, BusinessViolationLevel.Error, BusinessErrorResCuverie.ModelesOperations.ModeleOperationIncomplet);
                return;
            }

            // Dose is validated only when a product is set. A null dose is accepted, and zero
            // passes this check.
            if (!GuidHelper.IsNullOrEmpty(modeleOperationAControler.PdtOenoId))
            {
                if (modeleOperationAControler.Dose.HasValue)
                {
                    if (modeleOperationAControler.Dose.Value < 0)
                    {
                        br.EntitiesRef[modeleOperationAControler].PropertiesRef["Dose"].Violations.Add(ErreursGeneriques.NombreDoitEtrePositif, BusinessViolationLevel.Error, BusinessErrorResCuverie.ModelesOperations.DosePositive);
                    }
                }
            }
        }

        /// <summary>
        /// Initialise les valeurs par défaut de l'objet
        /// </summary>
        /// <param name="modeleOperationAInitialiser">L'objet qui agrège toutes les informations sur le modèle d'opération</param>
        public static void Initialiser(ModeleOperation modeleOperationAInitialiser)
        {
            modeleOperationAInitialiser.Id = Guid.NewGuid();
        }
    }
}
