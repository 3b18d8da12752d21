/*
 * Holds the business rules for a Reconditionnement: validating it, filling defaults on a new one,
 * and working out its quantities. ValiderReconditionnement runs
 * ControlerCompleterProprietesObligatoires first. That step also loads the Produit and
 * Conditionnement objects onto the entity through IReconditionnementRulesDataProvider, and the
 * later family, emplacement, conditionnement and stock checks read those loaded objects, so the
 * order matters. Each check builds its own BusinessResult, and the caller merges it in, so one
 * validation can report many violations at once. The smaller public helpers take plain values and
 * return a number, a flag or a BusinessResult for a single field, so a form can call them one at a
 * time.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Data;
    using System.Text;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Rules;
    using Lanlavik.GC.GestionCom;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.ExternalEntities;
    using Lanlavik.GC.GestionCom.Stock.Provider;

    /// <summary>
    /// Reconditionnement Rules
    /// </summary>
    public static class ReconditionnementRules
    {
        /// <summary>
        /// Gets the produit label.
        /// </summary>
        /// <param name="produitId">Le produitId.</param>
        /// <param name="articleUtilise">Le articleUtilise.</param>
        /// <returns>Le libelle correspondant au produit.</returns>
        public static string FournirLibelleProduit(Guid produitId, Article articleUtilise)
        {
            string produitDescription;

            // An empty product id wins over everything else: the result is an empty string even
            // when an article is passed.
            if (GuidHelper.IsNullOrEmpty(produitId))
                produitDescription = string.Empty;
            else if (articleUtilise != null)
                produitDescription = articleUtilise.LibCourt;
            else
            {
                // Reached when a product id is set but no article was found for it, so the user
                // sees a localized placeholder label instead of a blank.
                produitDescription = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieReconditionnementForm.VinAlcInconnu");
            }

            return produitDescription;
        }

        /// <summary>
        /// Controls the quantite bouteilles.
        /// </summary>
        /// <param name="nombreBouteilles">Le nombreBouteilles.</param>
        /// <param name="nomPropriete">Le nom propriete.</param>
        /// <param name="reconditionnement">Le reconditionnement.</param>
        /// <returns>Erreur si la quantité est negative ou null.</returns>
        public static BusinessResult ControlerQuantiteBouteilles(int nombreBouteilles, string nomPropriete, Reconditionnement reconditionnement)
        {
            var result = new BusinessResult();

            //Attention, si la quantité est null, elle vaut 0.
            if (nombreBouteilles <= 0)
            {
                // Zero is rejected as well as negatives, so 0 gives this error and 1 passes. The
                // violation is attached to the property named by nomPropriete on the given entity,
                // so the error can be shown against that field.
                result.EntitiesRef[reconditionnement].PropertiesRef[nomPropriete].Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.QtNegativeOuZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.QtNegativeOuZero);
            }

            return result;
        }

        /// <summary>
        /// Controls the quantite inferieure a zero.
        /// </summary>
        /// <param name="nombreBouteilles">Le nombreBouteilles.</param>
        /// <param name="nomPropriete">Le nom propriete.</param>
        /// <param name="reconditionnement">Le reconditionnement.</param>
        /// <returns>Erreur si la quantité est negative.</returns>
        public static BusinessResult ControlerQuantiteInferieureAZero(int nombreBouteilles, string nomPropriete, Reconditionnement reconditionnement)
        {
            var result = new BusinessResult();

            // Unlike ControlerQuantiteBouteilles, zero passes here and only -1 and below fail,
            // though the same QtNegativeOuZero kind and message are used. It serves quantities
            // that may legitimately be 0, such as the lost quantity.
            if (nombreBouteilles < 0)
            {
                result.EntitiesRef[reconditionnement].PropertiesRef[nomPropriete].Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.QtNegativeOuZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.QtNegativeOuZero);
            }

            return result;
        }

        /// <summary>
        /// Controles the contexte.
        /// </summary>
        /// <param name="possedeModuleRegistreDeCaveActif">Le possedeModuleRegistreDeCaveActif.</param>
        /// <param name="possedeModuleRegistreDeCaveAutonomeActif">Le possedeModuleRegistreDeCaveAutonomeActif.</param>
        /// <param name="estAppellationChampagne">Le estAppellationChampagne.</param>
        /// <returns>Le BusinessResul.</returns>
        public static BusinessResult ControlerContexte(bool possedeModuleRegistreDeCaveActif, bool possedeModuleRegistreDeCaveAutonomeActif, bool estAppellationChampagne)
        {
            var result = new BusinessResult();

            // Blocks entry only when the appellation is Champagne and neither register module is
            // active. Either module alone is enough to pass. The error is added at result level,
            // not tied to a property.
            if (estAppellationChampagne && !(possedeModuleRegistreDeCaveActif || possedeModuleRegistreDeCaveAutonomeActif))
            {
                result.AddError(BusinessErrorKindsGestionCom.Reconditionnement.SaisieInterditeChampagneSansRegistreCave, BusinessErrorResGestionCom.Reconditionnement.SaisieInterditeChampagneSansRegistreCave);
            }

            return result;
        }


        /// <summary>
        /// Validates the reconditionnement.
        /// </summary>
        /// <param name="entiteAValider">The entite a valider.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="seuil">The seuil.</param>
        /// <returns>L entite.</returns>
        public static BusinessResult ValiderReconditionnement(Reconditionnement entiteAValider, IReconditionnementRulesDataProvider dataProvider, double? seuil)
        {
            Requires.NotNull(entiteAValider, "entiteAValider");
            Requires.NotNull(dataProvider, "dataProvider");

            var result = new BusinessResult();

            // Checking required fields must come first, because it also attaches the loaded
            // products and conditionnements to the entity. Returning early here means the later
            // checks run only when depot and société are set and every provider lookup in that
            // step succeeded.
            result.Merge(ControlerCompleterProprietesObligatoires(entiteAValider, dataProvider));
            if (!result.IsSuccess)
            {
                return result;
            }

            // A blank Depot is kept when the lookup fails or returns null, so reading
            // depotUtilise.GestionEmplacement below does not hit a null. The emplacement rules
            // still test resultDepot.IsSuccess before acting on it.
            Depot depotUtilise = new Depot();
            BusinessResult<Depot> resultDepot = dataProvider.DonnerDepot(entiteAValider.DepotId);
            result.Merge(resultDepot);
            if (resultDepot.IsSuccess && resultDepot.Value != null)
            {
                depotUtilise = resultDepot.Value;
            }

            // The product family is compared only when both products were loaded. Each side's
            // FamPdtId.Value is read directly.
            if (entiteAValider.ProduitDestination.Produit != null && entiteAValider.ProduitOrigine.Produit != null)
            {
                if (!GuidHelper.IsEqual(entiteAValider.ProduitDestination.Produit.FamPdtId.Value, entiteAValider.ProduitOrigine.Produit.FamPdtId.Value))
                {
                    result.Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.FamillesDifferentes, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.FamillesDifferentes);
                }
            }

            // Millésimes conflict only when both sides carry one and they differ. A missing
            // millésime on either side is accepted.
            if (entiteAValider.ProduitOrigine.MillesimeId.HasValue)
            {
                if (entiteAValider.ProduitDestination.MillesimeId.HasValue && !GuidHelper.IsEqual(entiteAValider.ProduitOrigine.MillesimeId, entiteAValider.ProduitDestination.MillesimeId))
                {
                    result.Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.MillesimesDifferents, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.MillesimesDifferents);
                }
            }

            // Same rule as for millésimes: cuvées are compared only when both origin and
            // destination have one.
            if (entiteAValider.ProduitDestination.CuveeId.HasValue)
            {
                if (entiteAValider.ProduitOrigine.CuveeId.HasValue && !GuidHelper.IsEqual(entiteAValider.ProduitDestination.CuveeId, entiteAValider.ProduitOrigine.CuveeId))
                {
                    result.Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.CuveesDifferentes, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.CuveesDifferentes);
                }
            }

            // Quantity and conditionnement checks add their violations without stopping the rest
            // of the validation.
            result.Merge(ControlerQuantitesPourValidation(entiteAValider));
            result.Merge(ControlerConditionnementsPourValidation(entiteAValider));
            // An emplacement is required when a depot is chosen, no emplacement is given, the
            // depot manages emplacements, and either product manages them. The violation is put on
            // the EmplacementId property.
            if (!GuidHelper.IsNullOrEmpty(entiteAValider.DepotId) && GuidHelper.IsNullOrEmpty(entiteAValider.EmplacementId) && resultDepot.IsSuccess && depotUtilise.GestionEmplacement)
            {
                if ((entiteAValider.ProduitDestination.Produit.GestionEmplacement || entiteAValider.ProduitOrigine.Produit.GestionEmplacement))
                {
                    result.EntitiesRef[entiteAValider].PropertiesRef["EmplacementId"].Violations.Add(BusinessErrorKindsGestionCom.Emplacement.EmplacementObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Emplacement.EmplacementObligatoire);
                }
            }

            // The opposite case: an emplacement was given in a depot that manages emplacements,
            // but the destination product does not manage them. This is an entity-level error, and
            // its message includes the destination product's short label.
            if (!GuidHelper.IsNullOrEmpty(entiteAValider.EmplacementId) && !GuidHelper.IsNullOrEmpty(entiteAValider.DepotId) && resultDepot.IsSuccess && depotUtilise.GestionEmplacement && !entiteAValider.ProduitDestination.Produit.GestionEmplacement)
            {
                result.EntitiesRef[entiteAValider].Violations.Add(BusinessErrorKindsGestionCom.Emplacement.EmplacementArticleNonGere, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Emplacement.EmplacementArticleNonGere, entiteAValider.ProduitDestination.Produit != null ? entiteAValider.ProduitDestination.Produit.LibCourt : string.Empty);
            }

            // This condition is a narrower form of the one at the first emplacement rule, so when
            // the origin product manages emplacements, the EmplacementObligatoire violation is
            // added by both blocks.
            if (!GuidHelper.IsNullOrEmpty(entiteAValider.DepotId) && GuidHelper.IsNullOrEmpty(entiteAValider.EmplacementId) && resultDepot.IsSuccess && depotUtilise.GestionEmplacement && entiteAValider.ProduitOrigine.Produit.GestionEmplacement)
            {
                result.EntitiesRef[entiteAValider].PropertiesRef["EmplacementId"].Violations.Add(BusinessErrorKindsGestionCom.Emplacement.EmplacementObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Emplacement.EmplacementObligatoire);
            }

            // A null unit price passes, because the lifted comparison null < 0 is false.
            result.Merge(ControlerPrixUnitaire(entiteAValider.PrixUnitaire, "PrixUnitaire", entiteAValider));

            // Stock checks only ever add warnings, so a shortage does not by itself make the
            // result fail.
            result.Merge(VerifierQuantiteEnStock(entiteAValider, dataProvider, seuil));

            // Both sides must have a DetentionDroitId equal to the Suspendu code, ignoring case.
            // If either side has a different or null id, the error is raised.
            if (!string.Equals(entiteAValider.ProduitDestination.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                || !string.Equals(entiteAValider.ProduitOrigine.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                result.Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.DetentionNeDoitPasEtreAcquitte, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.DetentionNeDoitPasEtreAcquitte);
            }

            return result;
        }

        /// <summary>
        /// Initializes the reconditionnement.
        /// </summary>
        /// <param name="newEntity">The new entity.</param>
        /// <param name="dataProvider">The data provider.</param>
        public static void InitialiserReconditionnement(Reconditionnement newEntity, IReconditionnementRulesDataProvider dataProvider)
        {
            // Provider values are copied only when the call succeeded and returned a non-empty
            // Guid; otherwise the entity keeps whatever value it already had.
            Requires.NotNull(newEntity, "newEntity");
            Requires.NotNull(dataProvider, "dataProvider");

            BusinessResult<Guid> depotId = dataProvider.DonnerDepotId();
            if (depotId.IsSuccess && !GuidHelper.IsNullOrEmpty(depotId.Value))
            {
                newEntity.DepotId = depotId.Value;
            }

            BusinessResult<Guid> societeId = dataProvider.DonnerSocieteId();
            if (societeId.IsSuccess && !GuidHelper.IsNullOrEmpty(societeId.Value))
            {
                newEntity.SocieteId = societeId.Value;
            }

            // This runs after the depot step so that the default emplacement is looked up for the
            // depot just assigned.
            BusinessResult<Guid> emplacementId = dataProvider.DonnerEmplacementId(newEntity.DepotId);
            if (emplacementId.IsSuccess && !GuidHelper.IsNullOrEmpty(emplacementId.Value))
            {
                newEntity.EmplacementId = emplacementId.Value;
            }

            newEntity.Dt = dataProvider.DonnerDateTravail();

            // A new entity's destination always starts with the Aucun fiscal state code.
            newEntity.ProduitDestination.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;

            // The real quantity starts equal to the theoretical one, with nothing lost. This keeps
            // ControlerQuantiteReelle satisfied at first and matches
            // CalculerQuantiteReelle(theoretical, 0).
            newEntity.QuantiteReelleOrigine = newEntity.QuantiteTheoriqueOrigine;
            newEntity.QuantitePerdueOrigine = 0;

            // A fresh Id is assigned last, whatever Id the entity had before.
            newEntity.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Controles the completer proprietes obligatoires.
        /// </summary>
        /// <param name="reconditionnement">Le reconditionnement.</param>
        /// <param name="dataProvider">Le dataProvider.</param>
        /// <returns>Le résultat.</returns>
        private static BusinessResult ControlerCompleterProprietesObligatoires(Reconditionnement reconditionnement, IReconditionnementRulesDataProvider dataProvider)
        {
            var result = new BusinessResult();

            if (GuidHelper.IsNullOrEmpty(reconditionnement.DepotId))
            {
                // The lambda ties each error to the DepotId or SocieteId property, so it can be
                // shown against that field.
                result.AddError<Guid>(() => reconditionnement.DepotId, BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(reconditionnement.SocieteId))
            {
                result.AddError<Guid>(() => reconditionnement.SocieteId, Common.BusinessErrorKindsCommon.Societe.SocieteObligatoire, Common.BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            // All four lookups run even when depot or société errors were already added. Each
            // provider result is merged in, and a failed or null result leaves the entity's
            // existing reference unchanged.
            var resultProduitDestination = dataProvider.DonnerProduit(reconditionnement.ProduitDestination.Id);
            result.Merge(resultProduitDestination);
            if (resultProduitDestination.IsSuccess && resultProduitDestination.Value != null)
            {
                reconditionnement.ProduitDestination.Produit = resultProduitDestination.Value;
            }

            var resultProduitOrigine = dataProvider.DonnerProduit(reconditionnement.ProduitOrigine.Id);
            result.Merge(resultProduitOrigine);
            if (resultProduitOrigine.IsSuccess && resultProduitOrigine.Value != null)
            {
                reconditionnement.ProduitOrigine.Produit = resultProduitOrigine.Value;
            }

            var resultConditionnementDestination = dataProvider.DonnerConditionnement(reconditionnement.ProduitDestination.CondiId);
            result.Merge(resultConditionnementDestination);
            if (resultConditionnementDestination.IsSuccess && resultConditionnementDestination.Value != null)
            {
                reconditionnement.ProduitDestination.Conditionnement = resultConditionnementDestination.Value;
            }

            var resultConditionnementOrigine = dataProvider.DonnerConditionnement(reconditionnement.ProduitOrigine.CondiId);
            result.Merge(resultConditionnementOrigine);
            if (resultConditionnementOrigine.IsSuccess && resultConditionnementOrigine.Value != null)
            {
                reconditionnement.ProduitOrigine.Conditionnement = resultConditionnementOrigine.Value;
            }

            return result;
        }

        /// <summary>
        /// Vérifie la quantité par rapport au stock.
        /// </summary>
        /// <param name="entiteAValider">The entite a valider.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="seuil">The seuil.</param>
        /// <returns>Le resultat de la validation.</returns>
        private static BusinessResult VerifierQuantiteEnStock(Reconditionnement entiteAValider, IReconditionnementRulesDataProvider dataProvider, double? seuil)
        {
            var result = new BusinessResult();

            // The whole-number real origin quantity is compared with the stock available at the
            // entity's EmplacementId.
            double Qte = entiteAValider.QuantiteReelleOrigine;
            double? QteDispo = dataProvider.DonnerStockDisponible(entiteAValider.EmplacementId);

            // The branches are checked in order: equal to stock, or landing exactly on the
            // threshold, then short of stock, then below the threshold. With stock 100 and seuil
            // 10: Qte 90 gives SeuilAlerteAtteint, Qte 120 gives QuantiteSuperieurStock, Qte 95
            // leaves 5 < 10 and gives SeuilAlerteDepasse, and Qte 50 gives nothing.
            if (Qte == QteDispo || (seuil.HasValue && (QteDispo - Qte) == seuil))
            {
                result.AddWarning(() => entiteAValider.QuantiteReelleOrigine, BusinessErrorKindsGestionCom.Stock.SeuilAlerteAtteint, BusinessErrorResGestionCom.Stock.SeuilAlerteAtteint, entiteAValider.ProduitOrigine.Produit.LibCourt);
            }
            else if (QteDispo < Qte)
            {
                // If the provider returns a null stock, every comparison with QteDispo is false,
                // so no warning is raised at all.
                result.AddWarning(() => entiteAValider.QuantiteReelleOrigine, BusinessErrorKindsGestionCom.Stock.QuantiteSuperieurStock, BusinessErrorResGestionCom.Stock.QuantiteSuperieurStock, entiteAValider.ProduitOrigine.Produit.LibCourt);
            }
            else if (seuil.HasValue && (QteDispo - Qte < seuil))
            {
                result.AddWarning(() => entiteAValider.QuantiteReelleOrigine, BusinessErrorKindsGestionCom.Stock.SeuilAlerteDepasse, BusinessErrorResGestionCom.Stock.SeuilAlerteDepasse, entiteAValider.ProduitOrigine.Produit.LibCourt);
            }

            return result;
        }

        /// <summary>
        /// Controles the conditionnements pour validation.
        /// </summary>
        /// <param name="entiteAValider">Le entiteAValider.</param>
        /// <returns>Le résultat de l opération.</returns>
        private static BusinessResult ControlerConditionnementsPourValidation(Reconditionnement entiteAValider)
        {
            var result = new BusinessResult();

            // A missing conditionnement is reported on the CondiId property of the product line
            // concerned, origin or destination, not on the Reconditionnement itself.
            if (GuidHelper.IsNullOrEmpty(entiteAValider.ProduitDestination.CondiId))
            {
                result.EntitiesRef[entiteAValider.ProduitDestination].PropertiesRef["CondiId"].Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.ConditionnementAbsent, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.ConditionnementAbsent);
            }

            if (GuidHelper.IsNullOrEmpty(entiteAValider.ProduitOrigine.CondiId))
            {
                result.EntitiesRef[entiteAValider.ProduitOrigine].PropertiesRef["CondiId"].Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.ConditionnementAbsent, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.ConditionnementAbsent);
            }

            // Using the same conditionnement on both sides is an entity-level error. It is checked
            // only when both ids are present, so an absent id is reported only once, above.
            if (!GuidHelper.IsNullOrEmpty(entiteAValider.ProduitDestination.CondiId)
                 && !GuidHelper.IsNullOrEmpty(entiteAValider.ProduitOrigine.CondiId) && GuidHelper.IsEqual(entiteAValider.ProduitDestination.CondiId, entiteAValider.ProduitOrigine.CondiId))
            {
                result.Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.ConditionnementsIdentiques, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.ConditionnementsIdentiques);
            }

            // Loge and LibCourt are read from the Conditionnement attached by
            // ControlerCompleterProprietesObligatoires, so this relies on that step having run
            // first.
            if (!GuidHelper.IsNullOrEmpty(entiteAValider.ProduitDestination.CondiId) && !entiteAValider.ProduitDestination.Conditionnement.Loge)
            {
                result.EntitiesRef[entiteAValider.ProduitDestination].PropertiesRef["CondiId"].Violations.Add(BusinessErrorKindsGestionCom.Conditionnement.ConditionnementNonLoge, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Conditionnement.ConditionnementNonLoge, entiteAValider.ProduitDestination.Conditionnement.LibCourt);
            }

            if (!GuidHelper.IsNullOrEmpty(entiteAValider.ProduitOrigine.CondiId) && !entiteAValider.ProduitOrigine.Conditionnement.Loge)
            {
                result.EntitiesRef[entiteAValider.ProduitOrigine].PropertiesRef["CondiId"].Violations.Add(BusinessErrorKindsGestionCom.Conditionnement.ConditionnementNonLoge, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Conditionnement.ConditionnementNonLoge, entiteAValider.ProduitOrigine.Conditionnement.LibCourt);
            }

            return result;
        }

        /// <summary>
        /// Controles the quantites pour validation.
        /// </summary>
        /// <param name="entiteAValider">Le entiteAValider.</param>
        /// <returns>Le résultat de l opération.</returns>
        private static BusinessResult ControlerQuantitesPourValidation(Reconditionnement entiteAValider)
        {
            var result = new BusinessResult();

            // Destination, real origin and theoretical origin quantities must each be at least 1.
            result.Merge(ControlerQuantiteBouteilles(entiteAValider.QuantiteDestination, "QuantiteDestination", entiteAValider));

            result.Merge(ControlerQuantiteBouteilles(entiteAValider.QuantiteReelleOrigine, "QuantiteReelleOrigine", entiteAValider));

            result.Merge(ControlerQuantiteBouteilles(entiteAValider.QuantiteTheoriqueOrigine, "QuantiteTheoriqueOrigine", entiteAValider));

            // The lost quantity may be 0 but not negative.
            result.Merge(ControlerQuantiteInferieureAZero(entiteAValider.QuantitePerdueOrigine, "QuantitePerdueOrigine", entiteAValider));

            // The quantity put back into stock is checked only when the origin conditionnement is
            // marked as returned to stock; otherwise 0 is accepted.
            if (entiteAValider.EstCondiRemisEnStock)
            {
                result.Merge(ControlerQuantiteBouteilles(entiteAValider.QuantiteRemiseEnStock, "QuantiteRemiseEnStock", entiteAValider));
            }

            // Finally, the real quantity may not be below the theoretical one. For example,
            // theoretical 12 and real 11 gives an error, while 12 or 13 passes.
            result.Merge(ControlerQuantiteReelle(entiteAValider.QuantiteReelleOrigine, entiteAValider.QuantiteTheoriqueOrigine, "QuantiteReelleOrigine", entiteAValider));

            return result;
        }

        /// <summary>
        /// Initialisation de la quantité remise en stock.
        /// </summary>
        /// <param name="estConditionnementRemisEnStock">indicateur sur la remise en stock du conditionnement d'origine.</param>
        /// <param name="quantiteReelleOrigine">quantité réelle d'origine du conditionnement sélectionné.</param>
        /// <returns>La quantité remise en stock.</returns>
        public static int InitialiserQuantiteRemiseEnStock(bool estConditionnementRemisEnStock, int quantiteReelleOrigine)
        {
            // The real origin quantity is put back in full when the flag is set. For example,
            // (true, 24) gives 24 and (false, 24) gives 0.
            if (estConditionnementRemisEnStock)
            {
                return quantiteReelleOrigine;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Controles the quantite reelle.
        /// </summary>
        /// <param name="quantiteReelle">Le quantiteReelle.</param>
        /// <param name="quantiteTheorique">Le quantiteTheorique.</param>
        /// <param name="nomPropriete">Le nom propriete.</param>
        /// <param name="reconditionnement">Le reconditionnement.</param>
        /// <returns>Erreur si la quantité est inférieure à la quantité théorique</returns>
        public static BusinessResult ControlerQuantiteReelle(int quantiteReelle, int quantiteTheorique, string nomPropriete, Reconditionnement reconditionnement)
        {
            BusinessResult result = new BusinessResult();

            // Equal quantities pass. Only a real quantity below the theoretical one is reported,
            // on the property named by nomPropriete.
            if (quantiteReelle < quantiteTheorique)
            {
                result.EntitiesRef[reconditionnement].PropertiesRef[nomPropriete].Violations.Add(BusinessErrorKindsGestionCom.Reconditionnement.QteReelleInferieureQteTheorique, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reconditionnement.QteReelleInferieureQteTheorique);
            }

            return result;
        }

        /// <summary>
        /// Controles the prix unitaire.
        /// </summary>
        /// <param name="prixPropose">Le prix propose.</param>
        /// <param name="nomPropriete">Le nom propriete.</param>
        /// <param name="reconditionnement">Le reconditionnement.</param>
        /// <returns>Erreur si le prix propose est négatif</returns>
        public static BusinessResult ControlerPrixUnitaire(double? prixPropose, string nomPropriete, Reconditionnement reconditionnement)
        {
            BusinessResult result = new BusinessResult();

            // Null is treated as no price and passes; only a value such as -0.01 raises
            // PrixNegatif.
            if (prixPropose < 0)
            {
                result.EntitiesRef[reconditionnement].PropertiesRef[nomPropriete].Violations.Add(Common.BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif, BusinessViolationLevel.Error, Common.BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
            }

            return result;
        }

        /// <summary>
        /// Indique si l'emplacement par défaut existe.
        /// </summary>
        /// <param name="produit">Le produit du reconditionnement sélectionné.</param>
        /// <param name="emplacementId">Le numéro de l'emplacement du reconditionnement.</param>
        /// <returns>Indicateur sur l'existence de l'emplacement par défaut sélectionné.</returns>
        public static bool EstEmplacementParDefaultExistant(Produit produit, Guid? emplacementId)
        {
            bool emplacementExiste = false;
            // A null product gives false.
            if (produit != null)
            {
                // Returns true only when the product manages emplacements and no emplacement id is
                // set yet; otherwise the result is false.
                if (produit.GestionEmplacement && GuidHelper.IsNullOrEmpty(emplacementId))
                {
                    emplacementExiste = true;
                }
            }

            return emplacementExiste;
        }

        /// <summary>
        /// Calcul la quantité perdue lors du reconditionnement.
        /// </summary>
        /// <param name="quantiteTheoriqueOrigine">La quantité théorique d'origine.</param>
        /// <param name="quantiteReelleOrigine">La quantité réelle d'origine.</param>
        /// <returns>La quantité perdue.</returns>
        public static int CalculerQuantitePerdue(int? quantiteTheoriqueOrigine, int? quantiteReelleOrigine)
        {
            int quantitePerdue = 0;
            // If either quantity is null the result is 0.
            if (quantiteTheoriqueOrigine.HasValue && quantiteReelleOrigine.HasValue)
            {
                // The result is real minus theoretical when real is not below theoretical, and 0
                // otherwise. For example, theoretical 10 and real 12 gives 2, while real 8 gives
                // 0. This mirrors CalculerQuantiteReelle, where 10 + 2 = 12.
                if (quantiteReelleOrigine >= quantiteTheoriqueOrigine)
                {
                    quantitePerdue = (int)quantiteReelleOrigine - (int)quantiteTheoriqueOrigine;
                }
            }

            return quantitePerdue;
        }

        /// <summary>
        /// Calcul la quantité réelle lors du reconditionnement.
        /// </summary>
        /// <param name="quantiteTheoriqueOrigine">La quantité théorique d'origine.</param>
        /// <param name="quantitePerdueOrigine">La quantité perdue d'origine.</param>
        /// <returns>La quantité réelle.</returns>
        public static int CalculerQuantiteReelle(int? quantiteTheoriqueOrigine, int? quantitePerdueOrigine)
        {
            int quantiteReelle = 0;
            // Real = theoretical + lost, computed only when both are present; otherwise 0. For
            // example, 10 and 2 gives 12.
            if (quantiteTheoriqueOrigine.HasValue && quantitePerdueOrigine.HasValue)
            {
                quantiteReelle = (int)quantiteTheoriqueOrigine + (int)quantitePerdueOrigine;
            }

            return quantiteReelle;
        }

        /// <summary>
        /// Calcul la quantité théorique d'origine lors du reconditionnement.
        /// </summary>
        /// <param name="quantiteDestination">La quantité de destination.</param>
        /// <param name="conditionnementDestination">Le conditionnement de destination.</param>
        /// <param name="conditionnementOrigine">Le conditionnement d'origine.</param>
        /// <returns>La quantité théorique d'origine.</returns>
        public static int CalculerQuantiteTheorique(int quantiteDestination, Conditionnement conditionnementDestination, Conditionnement conditionnementOrigine)
        {
            int quantiteTheorique = 0;
            // If either conditionnement is null the result is 0.
            if (conditionnementDestination != null && conditionnementOrigine != null)
            {
                // The destination count is converted to the origin conditionnement by volume ratio
                // in decimal. For example, 10 units of volume 0.75 from an origin of volume 1.5
                // gives 5. A zero origin volume makes the decimal division throw
                // DivideByZeroException.
                decimal valeur = Convert.ToDecimal(quantiteDestination) * conditionnementDestination.Volume / conditionnementOrigine.Volume;

                // The value is rounded to zero decimals with Lanlavik.Math.Round using
                // RoundKind.Up, then Convert.ToInt32 turns it into an int, throwing
                // OverflowException if it falls outside the int range.
                quantiteTheorique = Convert.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, valeur, 0));
            }

            return quantiteTheorique;
        }

        /// <summary>
        /// Indique si le lot est utilisé
        /// </summary>
        /// <param name="produitDestination">Le produit de destination.</param>
        /// <param name="produitOrigine">Le produit d'origine.</param>
        /// <param name="dataProvider">Le dataProvider.</param>
        /// <returns>Le résultat de l'opération.</returns>
        public static BusinessResult<bool> EstLotUtilise(Produit produitDestination, Produit produitOrigine, IReconditionnementRulesDataProvider dataProvider)
        {
            Requires.NotNull(dataProvider, "dataProvider");

            BusinessResult<bool> result = new BusinessResult<bool>();

            // The destination product is examined first, and the origin is consulted only if the
            // value is still false afterwards.
            if (produitDestination != null && !GuidHelper.IsNullOrEmpty(produitDestination.Id))
            {
                // For bulk wine or alcohol products, the lot flags come from the FamArt fetched
                // through the product family id. Other products use their own GestionStockLot and
                // IndicationLot flags.
                if (string.Equals(produitDestination.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult<FamArt> resultDestination = dataProvider.DonnerFamArtPourProduitId(produitDestination.FamPdtId.Value);
                    ((BusinessResult)result).Merge(resultDestination);
                    if (((BusinessResult)result).IsSuccess && resultDestination.Value != null)
                    {
                        result.Value = resultDestination.Value.LotObligatoireTireBouche || resultDestination.Value.StockDetailTireBouche;
                    }
                }
                else
                {
                    result.Value = produitDestination.GestionStockLot || produitDestination.IndicationLot;
                }
            }

            // If the destination FamArt lookup failed, the result is no longer successful, so a
            // bulk origin product cannot set Value here. A non-bulk origin still sets it from its
            // own flags.
            if (result.Value == false && produitOrigine != null && !GuidHelper.IsNullOrEmpty(produitOrigine.Id))
            {
                if (string.Equals(produitOrigine.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult<FamArt> resultOrigine = dataProvider.DonnerFamArtPourProduitId(produitOrigine.FamPdtId.Value);
                    ((BusinessResult)result).Merge(resultOrigine);
                    if (((BusinessResult)result).IsSuccess && resultOrigine.Value != null)
                    {
                        result.Value = resultOrigine.Value.LotObligatoireTireBouche || resultOrigine.Value.StockDetailTireBouche;
                    }
                }
                else
                {
                    result.Value = produitOrigine.GestionStockLot || produitOrigine.IndicationLot;
                }
            }

            return result;
        }

        /// <summary>
        /// Initialisation de l'entité NomencConso pour le reconditionnement
        /// </summary>
        /// <param name="societeId">Le code de la société.</param>
        /// <param name="depotId">Le code du dépôt.</param>
        /// <returns>La nomenclature de conso.</returns>
        public static NomencConso InitialiserConsommation(Guid societeId, Guid depotId)
        {
            NomencConso nomencConso = new NomencConso();

            // Delegates to NomencConsoRules.InitialiserEntite for a stock consumption entry with
            // no multi-nomenclature loading, passing false for its four flags, and fills the new
            // instance in place.
            NomencConsoRules.InitialiserEntite(NomencConsoEnum.SaisieMetier.StockConsommation, societeId, depotId, NomencConsoEnum.TypeChgtMultiNomenclatures.PasDeChargement, false, false, false, false, nomencConso);

            return nomencConso;
        }

        /// <summary>
        /// Initialisation de l'entité NomencConsoLigne pour le reconditionnement
        /// </summary>
        /// <param name="reconditionnementId">Le code de la ligne NomencConsoLigne correspond au reconditionnement</param>
        /// <returns>La nomenclature de conso ligne.</returns>
        public static NomencConsoLigne InitialiserNomencConsoLigne(Guid reconditionnementId)
        {
            // The line takes the reconditionnement's id as its own Id, so the two share the same
            // key.
            return new NomencConsoLigne()
            {
                Id = reconditionnementId
            };
        }

        /// <summary>
        /// Fonction pour indiquer la validation de la compatibilité des caractéristiques des types de commercialisation entre le lot d'origine sélectionné dans la saisie lot et la saisie de reconditionnement. 
        /// </summary>
        /// <param name="typeCommercialisation">Le type de commercialisation.</param>
        /// <param name="estNonCommercialisable">Le caractère commercialisable ou non.</param>
        /// <returns>Booléeen pour indique que le type de commercialisation est valide.</returns>
        public static bool EstCompatibleTypeCommercialisationEntreLotEtSaisie(StockCst.TypeCommercialisation typeCommercialisation, bool estNonCommercialisable)
        {
            // Only two pairings are compatible: Interne with a non-commercialisable lot, or
            // Externe with a commercialisable one. Every other combination, including any other
            // TypeCommercialisation value, returns false.
            if ((typeCommercialisation == StockCst.TypeCommercialisation.Interne) && (estNonCommercialisable == true)
               || ((typeCommercialisation == StockCst.TypeCommercialisation.Externe) && (estNonCommercialisable == false)))
            {
                return true;
            }

            return false;
        }
    }
}
