/*
 * Validates an intake (apport), gives it a new identity, describes its destinations, and proposes
 * a quantity for a new harvest lot. Controler never stops at the first problem: every check adds
 * its error to one BusinessResult, and the caller sees all failures together. Lot and destination
 * checks are delegated to LotVendangeRules and MvtDetailRules. InitialiserQuantiteLotVendange
 * turns the intake's net weight into units of the lot's unit and fills a new lot with whatever
 * quantity the existing lots have not yet covered.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;

using GuidHelper = Lanlavik.GuidHelper;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Rules pour <see cref="Apport"/>
    /// </summary>
    public static class ApportRules
    {
        #region Méthodes Publiques
        /// <summary>
        /// Vérifie que l'apport contient bien une destination et un numéro,vérifie les lots
        /// </summary>        
        /// <param name="apportAControler">Apport à contrôler</param>
        /// <param name="estAppliEspagne">Spécifie si l'application est éspagne</param>
        /// <param name="possedeModuleAdminViticole">Spécifie si le dossier posséde le module adminViticole</param>
        /// <returns>Un résultat non valide s'il y a au moins une erreur</returns>
        public static BusinessResult Controler(Apport apportAControler, bool estAppliEspagne, bool possedeModuleAdminViticole)
        {
            BusinessResult result = new BusinessResult();

            // An intake needs at least one destination or at least one harvest lot; either one
            // alone is enough to pass this check.
            if (apportAControler.Destinations.Count == 0 && apportAControler.LotsVendanges.Count == 0)
            {
                result.AddError(() => apportAControler, BusinessErrorKindsCuverie.Interventions.DestinationOuParcelleApportObligatoire, BusinessErrorResCuverie.Interventions.DestinationOuParcelleApportObligatoire);
            }

            if (EnumerableHelper.IsNullOrEmpty(apportAControler.Numero))
            {
                result.AddError(() => apportAControler.Numero, BusinessErrorKindsCuverie.Interventions.NumeroApportObligatoire, BusinessErrorResCuverie.Interventions.NumeroApportObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(apportAControler.ApporteurId))
            {
                result.AddError(() => apportAControler.ApporteurId, BusinessErrorKindsCuverie.Interventions.ApporteurApportObligatoire, BusinessErrorResCuverie.Interventions.ApporteurApportObligatoire);
            }

            // The non-short-circuit & evaluates both operands, but the error is raised only when
            // the Spain flag is set.
            if (EnumerableHelper.IsNullOrEmpty(apportAControler.NrInterprofession) & estAppliEspagne)
            {
                result.AddError(() => apportAControler.NrInterprofession, BusinessErrorKindsCuverie.Interventions.NrInterprofessionApportObligatoire, BusinessErrorResCuverie.Interventions.NrInterprofessionApportObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(apportAControler.CepageId))
            {
                result.AddError(() => apportAControler.CepageId, BusinessErrorKindsCuverie.Interventions.CepageApportObligatoire, BusinessErrorResCuverie.Interventions.CepageApportObligatoire);
            }

            // Only an exact zero is rejected here.
            if (apportAControler.PoidsNet == 0)
            {
                result.AddError(() => apportAControler.PoidsNet, BusinessErrorKindsCuverie.Interventions.PoidsNetapportObligatoire, BusinessErrorResCuverie.Interventions.PoidsNetapportObligatoire);
            }

            // Lot errors are gathered apart and merged after the loop, so in the result they come
            // after any unit-mismatch errors.
            BusinessResult brLotsVendanges = new BusinessResult();

            // The first lot's unit is the reference for all lots, so the first lot always matches
            // itself. With no lots, this stays Guid.Empty and the loop below does nothing.
            Guid uniteId = Guid.Empty;

            if (apportAControler.LotsVendanges.Count > 0)
            {
                uniteId = apportAControler.LotsVendanges[0].UniteId;
            }

            foreach (LotVendange lotVendange in apportAControler.LotsVendanges)
            {
                LotVendangeRules.Controler(lotVendange, brLotsVendanges);

                if (!uniteId.Equals(lotVendange.UniteId))
                {
                    // One error is added for each lot whose unit differs from the first lot's
                    // unit.
                    result.AddError(() => lotVendange.UniteId, BusinessErrorKindsCuverie.Interventions.UniteLotVendangeHomogene, BusinessErrorResCuverie.LotVendange.UniteLotVendangeHomogene);
                }
            }

            result.Merge(brLotsVendanges);

            foreach (MvtDetail mvtDetailApport in apportAControler.Destinations)
            {
                // Destination errors go straight into the main result, interleaved with the
                // per-destination check below.
                MvtDetailRules.Controler(mvtDetailApport, true, result);

                if (possedeModuleAdminViticole)
                {
                    // With the wine-administration module, each destination must carry a
                    // DestinationApport value.
                    if (!mvtDetailApport.DestinationApport.HasValue)
                    {
                        result.AddError(() => mvtDetailApport.DestinationApport, Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.MvtDetails.DestinationApportObligatoire);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Initialiser Apport
        /// </summary>
        /// <param name="apportAInitialiser">Apport à intialiser</param>
        public static void Initialiser(Apport apportAInitialiser)
        {
            // A fresh Guid is assigned on each call, replacing any Id already set.
            apportAInitialiser.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Description destinations 
        /// </summary>
        /// <param name="apport">Apport en cours</param>        
        /// <param name="interventionRulesDataProvider">Interventions rules data provider</param>
        /// <param name="cultureInfo">culture people</param>
        /// <param name="br">Le businessResult mis à jour</param>
        /// <returns>Description des destinations</returns>
        public static string DonnerDescriptionDestinations(Apport apport, IInterventionsRulesDataProvider interventionRulesDataProvider, System.IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            // The out assignment from MvtDetailRules replaces the empty result created just above.
            return MvtDetailRules.DonnerDescription(apport.Destinations, interventionRulesDataProvider, cultureInfo, out br);
        }

        /// <summary>
        /// Initialise la quantité du lot vendange
        /// </summary>        
        /// <param name="lotVendange">Lot apport</param>
        /// <param name="unite">Unité de l'apport</param>
        /// <param name="poidsNetApport">Quantité du lot apport</param>
        /// <param name="listeLotVendange">Liste des lots vendanges de l'apport</param>
        public static void InitialiserQuantiteLotVendange(LotVendange lotVendange, Unite unite, int? poidsNetApport, List<LotVendange> listeLotVendange)
        {
            Requires.NotNull(unite, "unite");
            Requires.NotNull(listeLotVendange, "listeLotVendange");
            Requires.NotNull(lotVendange, "lotVendange");

            if (unite.Poids.HasValue)
            {
                if (unite.Poids.Value > 0)
                {
                    decimal poidsLotCourant = 0;
                    // This sums the quantities of every lot in the list. If the lot being
                    // initialised is already in the list, its current quantity counts too.
                    foreach (LotVendange lot in listeLotVendange)
                    {
                        poidsLotCourant += lot.Quantite;
                    }

                    // Division binds before subtraction. For example, a net weight of 1000 with a
                    // unit weight of 50 gives 20 units. If the lots already hold 12, the result is
                    // 8. A missing net weight counts as 0, which makes the result negative.
                    decimal poidsRestant = ((poidsNetApport.HasValue) ? poidsNetApport.Value : 0) / Convert.ToDecimal(unite.Poids.Value) - poidsLotCourant;

                    // Negative remainders are clamped to 0, so the new lot never gets a negative
                    // quantity.
                    lotVendange.Quantite = poidsRestant > 0 ? poidsRestant : 0 ;

                    return;
                }
            }

            // A unit with no weight, or a weight of zero or less, cannot convert the net weight,
            // so the quantity is set to 0.
            lotVendange.Quantite = 0;
        }
        #endregion
    }
}
