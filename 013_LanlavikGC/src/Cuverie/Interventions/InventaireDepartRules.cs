/*
 * Validates, initialises and describes a starting-inventory intervention, passing all per-line
 * work to MvtDetailRules over its Destinations.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.Data;
    using Lanlavik.GC.Cuverie;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;

    public static class InventaireDepartRules
    {
        public static void Controler(InventaireDepart inventaireDepartAControler, BusinessResult br)
        {
            // At least one destination must have both a content-before id and a positive quantity.
            // Destinations [content set, quantity 0] and [no content, quantity 5] still raise the
            // error.
            if (!inventaireDepartAControler.Destinations.Any(mvtDetail => !GuidHelper.IsNullOrEmpty(mvtDetail.ContenuAvantMvtId)
                    && mvtDetail.Quantite > 0))
            {
                br.AddError(BusinessErrorKindsCuverie.Interventions.DestinationInventaireDepartObligatoire,
                    BusinessErrorResCuverie.Interventions.DestinationInventaireDepartObligatoire);
            }

            // Runs even after the error above, with false as the second argument, so every line's
            // violations build up in the same result.
            foreach (var mvtDetail in inventaireDepartAControler.Destinations)
            {
                MvtDetailRules.Controler(mvtDetail, false, br);
            }
        }

        public static void Initialiser(InventaireDepart inventaireDepartAInitialiser)
        {
            inventaireDepartAInitialiser.Id = Guid.NewGuid();
        }

        public static string DonnerDescriptionDestinations(InventaireDepart inventarieDepart, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();

            return MvtDetailRules.DonnerDescription(inventarieDepart.Destinations, interventionsRulesDataProvider, cultureInfo, out br);
        }
    }
}
