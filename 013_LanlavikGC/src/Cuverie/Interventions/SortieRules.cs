/*
 * Checks, initialises and describes a Sortie. Controler adds its violations to a shared
 * BusinessResult, while the origin checks and the description text both come from MvtDetailRules,
 * working on the Sortie's Origines list.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public static class SortieRules
    {
        public static void Controler(Sortie sortieAControler, BusinessResult br)
        {

            // An empty Origines list records an error but does not return, so the loop below just
            // runs zero times.
            if (sortieAControler.Origines.Count == 0)
            {
                br.EntitiesRef[sortieAControler].Violations.Add(BusinessErrorKindsCuverie.Interventions.OrigineSortieObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.Interventions.OrigineSortieObligatoire);
            }

            foreach (MvtDetail mvtDetail in sortieAControler.Origines)
            {
                MvtDetailRules.Controler(mvtDetail, true, br);
            }
        }


        public static void Initialiser(Sortie sortieAInitialiser)
        {
            // This overwrites any existing Id, so calling it again gives the Sortie a new
            // identity.
            sortieAInitialiser.Id = Guid.NewGuid();
        }

        public static string DonnerDescriptionOrigines(Sortie sortie, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            return MvtDetailRules.DonnerDescription(sortie.Origines, interventionsRulesDataProvider, cultureInfo, out br);
        }
    }
}
