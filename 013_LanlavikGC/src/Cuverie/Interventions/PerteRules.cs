namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.Data;
    using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
    using Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Lanlavik.GC.Cuverie;

    public static class PerteRules
    {
        /// <summary>
        /// Controle la cohérence des éléments saisis dans l'entité Perte
        /// </summary>
        /// <param name="perteAControler">l'objet perte a controler</param>
        /// <param name="br">Le résultat de l'exécution</param>
        public static void Controler(Perte perteAControler, BusinessResult br)
        {
            // An error for no origins is added, but the loop below still runs; it simply finds
            // nothing.
            if (perteAControler.Origines.Count == 0)
            {
                br.EntitiesRef[perteAControler].Violations.Add(BusinessErrorKindsCuverie.Interventions.OriginePerteObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.Interventions.OriginePerteObligatoire);
            }

            // A report number is required only for a pressing loss. Initialiser sets Autre, so a
            // new loss does not need one.
            if (perteAControler.TypePerte == TypePerteEnum.Pression && StringHelper.IsNullOrEmpty(perteAControler.NrProcesVerbal))
            {
                br.EntitiesRef[perteAControler].PropertiesRef["NrProcesVerbal"].Violations.Add(ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.Interventions.NrProcesVerbalObligatoire);
            }
            
            foreach (var origine in perteAControler.Origines)
            {
                // True is passed for every origin, unlike the false used for the starting
                // inventory.
                MvtDetailRules.Controler(origine, true, br);
            }
        }

        /// <summary>
        /// Initialise les valeurs par défaut de l'objet
        /// </summary>
        /// <param name="perteAInitialiser">La perte qui vient d'être créée</param>
        public static void Initialiser(Perte perteAInitialiser)
        {
            perteAInitialiser.Id = Guid.NewGuid();
            perteAInitialiser.TypePerte = TypePerteEnum.Autre;
        }

        /// <summary>
        /// Permet de calculer la description des origines
        /// </summary>
        /// <param name="perte">L'objet contenant les origines</param>
        /// <param name="cultureInfo">La culture utilisée pour les nombres</param>
        /// <param name="br">Le résultat du traitement</param>
        /// <returns>La description des origines de la perte</returns>
        public static string DonnerDescriptionOrigines(Perte perte,
            IInterventionsRulesDataProvider interventionsRulesDataProvider,
            IFormatProvider cultureInfo, out BusinessResult br)
        {
            return MvtDetailRules.DonnerDescription(perte.Origines, interventionsRulesDataProvider, cultureInfo, out br);
        }
    }
}
