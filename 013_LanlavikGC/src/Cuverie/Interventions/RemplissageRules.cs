/*
 * Validation, initialisation and description for a filling intervention. Controler requires at
 * least one destination or harvest lot, and checks each lot with LotVendangeRules. All lots must
 * share the first lot's unit. Each destination is checked through MvtDetailRules with true as the
 * second argument, and the description is built from the destinations alone.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.Data;
    using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
    using Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
    using Lanlavik.GC.ComptaMat.BusinessErrorKindsCommon;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Lanlavik.GC.Cuverie;

    public static class RemplissageRules
    {
        public static void Controler(Remplissage remplissageAControler, BusinessResult br)
        {
            if (remplissageAControler.Destinations.Count == 0 && remplissageAControler.LotsVendanges.Count == 0)
            {
                br.AddError(() => remplissageAControler,
                    BusinessErrorKindsCuverie.Interventions.DestinationOuParcelleRemplissageObligatoire,
                    BusinessErrorResCuverie.Interventions.DestinationOuParcelleRemplissageObligatoire);
            }

            var br2 = new BusinessResult();
            // Stays Guid.Empty when there are no lots, and in that case the loop below does not
            // run.
            var idUnite = Guid.Empty;
            if (remplissageAControler.LotsVendanges.Count > 0)
            {
                idUnite = remplissageAControler.LotsVendanges[0].UniteId;
            }
            foreach (var lotVendange in remplissageAControler.LotsVendanges)
            {
                LotVendangeRules.Controler(lotVendange, br2);
                // Each lot is compared with the first, which always matches itself, so units A, A,
                // B give one error on the third lot. A lot with an empty unit after a set first
                // unit also gets this error, besides its own missing-unit error.
                if(!idUnite.Equals(lotVendange.UniteId))
                {
                    br.AddError(() => lotVendange.UniteId,
                        BusinessErrorKindsCuverie.Interventions.UniteLotVendangeHomogene,
                        BusinessErrorResCuverie.LotVendange.UniteLotVendangeHomogene);
                }
            }
            // Lot errors gathered in br2 join br only here, after the loop has added the
            // unit-consistency errors.
            br.Merge(br2);

            foreach (var destination in remplissageAControler.Destinations)
            {
                MvtDetailRules.Controler(destination, true, br);
            }
        }

        /// <summary>
        /// Initialise les valeurs par défaut de l'objet
        /// </summary>
        /// <param name="remplissageAInitialiser">Le remplissage qui vient d'être créé</param>
        public static void Initialiser(Remplissage remplissageAInitialiser)
        {
            remplissageAInitialiser.Id = Guid.NewGuid();
        }

        public static string DonnerDescriptionDestinations(Remplissage remplissage,
            IInterventionsRulesDataProvider interventionRulesDataProvider, 
            IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            return MvtDetailRules.DonnerDescription(remplissage.Destinations, interventionRulesDataProvider, cultureInfo, out br);           
        }
    }
}
