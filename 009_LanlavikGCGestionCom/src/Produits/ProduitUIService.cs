/*
 * Caches products by Guid for the UI layer and turns a user's search text into one product, then
 * checks that product against a list filter. Loads go through IProduitService. Products fetched by
 * code or by search are handed to the base cache, and later code lookups scan Cache.Values before
 * asking the service. DonnerProduitSuivantRecherche gets candidates, lets ProduitRules pick one
 * from the cache, loads that product's packaging, family and the family's VinAlc, and passes them
 * to EstProduitCompatibleAvecFiltre. That method runs the filter's criteria in a fixed order and
 * writes violations into one shared BusinessResult. Its verdict comes from
 * ProduitStockListeAAjouter, which runs last.
 */
namespace Lanlavik.GC.GestionCom.Produits
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.GC.GestionCom.Divers;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.ServiceModel;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Service de gestion de l'entité du domaine [Produit].
    /// </summary>
    public partial class ProduitUIService : global::Lanlavik.GC.Common.UIServiceCacheBase<ProduitUIService, global::System.Guid, global::Lanlavik.GC.GestionCom.Produits.Produit>
    {
        /// <summary>
        /// Description du service fournissant le type d'un produit additionnel.
        /// </summary>
        internal static readonly RefObjectDescription<global::Lanlavik.GC.Cuverie.ITypeProduitAdditionnelProvider> TypeProduitAdditionnelProviderDescription = new RefObjectDescription<global::Lanlavik.GC.Cuverie.ITypeProduitAdditionnelProvider>();

        /// <summary>
        /// Description du cache.
        /// </summary>
        static CacheDescription<global::System.Guid, global::Lanlavik.GC.GestionCom.Produits.Produit> _produitCacheDescription = new CacheDescription<global::System.Guid, global::Lanlavik.GC.GestionCom.Produits.Produit>(ObjectScope.Singleton);

        /// <summary>
        /// Retourne la cache description de l'entité.
        /// </summary>
        /// <returns>La cache description de l'entité.</returns>
        protected override global::Lanlavik.Data.CacheDescription<global::System.Guid, global::Lanlavik.GC.GestionCom.Produits.Produit> GetCacheDescription()
        {
            // Every call returns the same static description object, which is built once with
            // ObjectScope.Singleton.
            return _produitCacheDescription;
        }

        /// <summary>
        /// Enregistre un <see cref="IObjectDescription"/> pour injecter l'implémentation du service <see cref="ITypeProduitAdditionnelProvider"/>.
        /// </summary>
        /// <param name="produitAdditionnelProviderDescription">La description du service à injecter.</param>
        public static void RegisterProduitAdditionnelProviderDescription(IObjectDescription produitAdditionnelProviderDescription)
        {
            // Sets the static TypeProduitAdditionnelProviderDescription field from the given
            // description. The type criteria in EstProduitCompatibleAvecFiltre resolve the
            // additional-product provider through that field, so a registration applies to every
            // instance of this class.
            TypeProduitAdditionnelProviderDescription.TranslateFor(produitAdditionnelProviderDescription);
        }

        /// <summary>
        /// Charge un élément à partir de sa clé primaire.
        /// </summary>
        /// <param name="key">La clé primaire de l'élément à charger.</param>
        /// <param name="br">Les réultats de l'opération de chargement.</param>
        /// <returns>L'élément chargé à partir de sa clé primaire, <c>null</c> sinon.</returns>
        protected override global::Lanlavik.GC.GestionCom.Produits.Produit ChargerElement(global::System.Guid key, out global::Lanlavik.Data.BusinessResult br)
        {
            // Delegates to the IProduitService instance by id and hands back its BusinessResult
            // through br as it comes.
            return ServiceProviderHelper<IProduitService>.Instance.ChargerProduitParId(key, out br);
        }

        #region Person specific
        /// <summary>
        /// Chargement d'un produit à partir d'une recherche par code.
        /// </summary>
        /// <param name="code">Code complet ou tronqué saisi par l'utilisateur.</param>
        /// <returns>Le produit chargé à partir de a recherche.</returns>
        public global::Lanlavik.GC.GestionCom.Produits.Produit DonnerElementParCode(string code)
        {
            global::Lanlavik.Data.BusinessResult classBr;
            // The cache scan looks for an exact code match, ignoring case, so "abc" and "ABC" find
            // the same entry. A partial code does not match anything in this loop.
            foreach (global::Lanlavik.GC.GestionCom.Produits.Produit produitEnTroisCaracters in this.Cache.Values)
            {
                if (string.Equals(produitEnTroisCaracters.Code, code, global::System.StringComparison.OrdinalIgnoreCase))
                {
                    return produitEnTroisCaracters;
                }
            }

            // The service is asked to resolve the code only on a cache miss. The caller gets back
            // only the product or null.
            global::Lanlavik.GC.GestionCom.Produits.Produit produit = ServiceProviderHelper<IProduitService>.Instance.ChargerProduitParCode(code, out classBr);
            if (produit != null)
            {
                // Passes the loaded product to AjouterElement. The scan above searches only what
                // is in Cache.Values.
                this.AjouterElement(produit);
            }

            // Null when neither the cache scan nor the service found the code.
            return produit;
        }

        /// <summary>
        /// Retourne un produit suivant des critères de recherche.
        /// </summary>
        /// <param name="recherche">Saisie de l'utilisateur.</param>
        /// <param name="filtre">Filtre de produit list.</param>
        /// <param name="businessResult">Résultat des opération.</param>
        /// <returns>
        /// Un produit.
        /// </returns>
        public global::Lanlavik.GC.GestionCom.Produits.Produit DonnerProduitSuivantRecherche(string recherche, ProduitListeFilter filtre, out global::Lanlavik.Data.BusinessResult businessResult)
        {
            // Stays null unless ProduitRules selects a product. The null check at the end turns a
            // null into a "code does not exist" violation.
            Produit produit = null;
            // This new result is replaced by the out argument of the service call on the next
            // line, and replaced again by RechercherProduitSuivantRecherche. Violations are
            // therefore not accumulated across those two calls.
            businessResult = new BusinessResult();

            // Asks the service for the products that match the search text.
            List<global::Lanlavik.GC.GestionCom.Produits.Produit> produitListe = ServiceProviderHelper<IProduitService>.Instance.DonnerListeProduitSuivantCodeRecherche(recherche, out businessResult);
            // A null list, an empty list or a failed call skips the whole selection. The method
            // then ends with the "code does not exist" violation below.
            if (produitListe != null && produitListe.Count > 0 && businessResult.IsSuccess)
            {
                // The candidates go into the cache first, because the selection below works on the
                // whole cache and not on this list.
                this.AjouterElements(produitListe);

                // Cache.Values can also hold products cached by earlier calls. The rule may
                // therefore select a product that was not in this service response.
                if (this.Cache != null && this.Cache.Values != null && this.Cache.Values.Any())
                {
                    // businessResult is replaced here by the rule's own result. From this point,
                    // violations from the list call no longer reach the caller.
                    produit = ProduitRules.RechercherProduitSuivantRecherche(this.Cache.Values, recherche, out businessResult);

                    // Le produit a été déterminé par traitement du contrôle de recherche.
                    if (produit != null)
                    {
                        // Mais le produit est Inutilisable
                        if (produit.Inutilisable)
                        {
                            // An unusable product is reported with its code but is not cleared, so
                            // the method still returns it. Callers must check businessResult as
                            // well as the returned value.
                            businessResult.Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitInutilisable, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.ProduitInutilisable, produit.Code);
                        }
                        else
                        {
                            // Conditionnement du produit.
                            Conditionnement condiProduit = null;
                            // A related entity is loaded only when its id is set. A missing id
                            // leaves the argument null, and the filter criteria treat null as "no
                            // packaging", "no family" or "no VinAlc".
                            if (!global::Lanlavik.GuidHelper.IsNullOrEmpty(produit.CondiProduitId))
                            {
                                // Violations from the packaging load are merged into the running
                                // result rather than replacing it. A failed load is reported, but
                                // the compatibility check still runs with condiProduit taken from
                                // the result's Value.
                                BusinessResult<global::Lanlavik.GC.GestionCom.Produits.Conditionnement> classBr = this.InstanceFor<global::Lanlavik.GC.GestionCom.Produits.ConditionnementUIService>().DonnerElement(produit.CondiProduitId.Value);
                                businessResult.Merge(classBr);
                                condiProduit = classBr.Value;
                            }

                            // Famille produit
                            FamArt famPdt = null;
                            // The family is needed for the VinAlc lookup below, for the
                            // FiltreFamille criterion and for the stock criterion in
                            // ProduitStockListeAAjouter.
                            if (!global::Lanlavik.GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                            {
                                BusinessResult<global::Lanlavik.GC.GestionCom.Produits.FamArt> classBr = this.InstanceFor<global::Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtUIService>().DonnerElement(produit.FamPdtId.Value);
                                businessResult.Merge(classBr);
                                famPdt = classBr.Value;
                            }

                            // VinAlc
                            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc = null;
                            // The VinAlc comes from the family, not from the product. A product
                            // with no family, or whose family has no VinAlcId, is checked with
                            // vinAlc null. Any colour, appellation, quality, fiscal-label, VinAlc
                            // or Champagne criterion then fails for it.
                            if (famPdt != null && !global::Lanlavik.GuidHelper.IsNullOrEmpty(famPdt.VinAlcId))
                            {
                                BusinessResult<global::Lanlavik.GC.ComptaMat.Parametre.VinAlc> classBr = this.InstanceFor<global::Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerElement(famPdt.VinAlcId);
                                businessResult.Merge(classBr);
                                vinAlc = classBr.Value;
                            }

                            // A true verdict returns the product at once. businessResult may still
                            // hold violations merged from the loads above, or recorded by criteria
                            // that add an error without returning false.
                            if (this.EstProduitCompatibleAvecFiltre(produit, filtre, condiProduit, famPdt, vinAlc, businessResult))
                            {
                                return produit;
                            }
                            else
                            {
                                // The criteria normally add their own violation. This generic
                                // "Article non compatible" entry is added only while the result
                                // still reports success, so a rejection carries at least one
                                // error. The incompatible product itself is still returned below.
                                if (businessResult.IsSuccess)
                                {
                                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitNonVinAlc, BusinessViolationLevel.Error, "Article non compatible");
                                }
                            }
                        }
                    }
                }
            }

            // A non-null product reaches this point only after being reported as unusable or
            // incompatible, and those paths already added their own violation. This violation,
            // with the search text as its argument, is added only when nothing was selected.
            if (produit == null)
            {
                businessResult.Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitInexistant, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.CodeProduitInexistant, recherche);
            }

            return produit;
        }

        /// <summary>
        /// Determine si le produit est compatible suivant le filtre passé en paramètre.
        /// </summary>
        /// <param name="produit">Produit concerné.</param>
        /// <param name="filtre">Filtre recherche produit.</param>
        /// <param name="condiProduit">Conditionnement du produit.</param>
        /// <param name="famPdt">Famille du produit.</param>
        /// <param name="vinAlc">VinAlc associé.</param>
        /// <param name="businessResult">Resultat des opérations.</param>
        /// <returns>True si le produit et compatible.</returns>
        private bool EstProduitCompatibleAvecFiltre(global::Lanlavik.GC.GestionCom.Produits.Produit produit, ProduitListeFilter filtre, global::Lanlavik.GC.GestionCom.Produits.Conditionnement condiProduit, global::Lanlavik.GC.GestionCom.Produits.FamArt famPdt, Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc, BusinessResult businessResult)
        {
            #region Critères de nom

            // Code
            if (!string.IsNullOrEmpty(filtre.Code) && !string.Equals(produit.Code, filtre.Code, global::System.StringComparison.OrdinalIgnoreCase))
            {
                // The full code must match exactly, ignoring case, and an empty filter code
                // disables the criterion. Each failing criterion that returns false records one
                // violation, so evaluation stops there and only that first failure is reported.
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitInexistant, BusinessErrorResGestionCom.Produit.ProduitInexistant);
                return false;
            }

            // LibCourt
            if (!string.IsNullOrEmpty(filtre.LibCourt) && !produit.LibCourt.Contains(filtre.LibCourt))
            {
                // The short label uses String.Contains, which is an ordinal, case-sensitive
                // substring test. For example, the filter "Brut" matches "Champagne Brut" but not
                // "champagne brut". The code criteria above use equality that ignores case
                // instead.
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitInexistant, BusinessErrorResGestionCom.Produit.ProduitInexistant);
                return false;
            }

            // CodeCourt
            if (!string.IsNullOrEmpty(filtre.CodeCourt) && !string.Equals(produit.CodeCourt, filtre.CodeCourt, global::System.StringComparison.OrdinalIgnoreCase))
            {
                // The short code is compared exactly, ignoring case, like the full code.
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitInexistant, BusinessErrorResGestionCom.Produit.ProduitInexistant);
                return false;
            }

            #endregion

            #region Critères de caractéristiques

            // Dispo terminal de vente
            if (filtre.AfficherProduitsDispoTPV)
            {
                // The publication data is loaded only when the filter asks for products available
                // at the point of sale, so other searches skip this service call. Any violations
                // from the load are merged into the result.
                ProduitBase produitBase = this.InstanceFor<global::Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService>().DonnerProduitBaseInfosParId(produit.Id, ProduitBaseChargementEnum.ProduitPublication, out BusinessResult classBr);
                businessResult.Merge(classBr);

                // The product is rejected only when its publication record exists and is not
                // published for the terminal. A missing ProduitBase or publication lets the
                // product pass.
                if (produitBase != null && produitBase.ProduitPublication != null && !produitBase.ProduitPublication.EstPublieTPV)
                {
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.ProduitNonDispoTPV, produit.Code);
                    return false;
                }
            }

            // Indicateur inutilisable
            if (produit.Inutilisable)
            {
                // Unusable products fail here whatever the rest of the filter allows.
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitInutilisable, BusinessErrorResGestionCom.Produit.ProduitInutilisable, produit.Code);
                return false;
            }

            // Conditionnement
            if (!global::Lanlavik.GuidHelper.IsNullOrEmpty(filtre.ConditionnementId)
            && !global::Lanlavik.GuidHelper.IsEqual(filtre.ConditionnementId, produit.CondiProduitId))
            {
                // When the filter names a packaging id, GuidHelper.IsEqual must report it equal to
                // the product's CondiProduitId.
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleConditionnement"));
                return false;
            }

            if (filtre.FiltreConditionnementVrac == ProduitListeCst.FiltreConditionnementVrac.VracUniquement)
            {
                // Under the bulk-only filter, the product needs a loaded packaging that is not
                // marked Loge. A product with no packaging fails too, because condiProduit is
                // null.
                if (condiProduit == null || condiProduit.Loge)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleConditionnementVrac"));
                    return false;
                }
            }

            // An empty UniteStockId counts as not stock-managed. Such products are hidden unless
            // the filter explicitly allows them.
            if (!filtre.AfficherProduitsNonGereStock && string.IsNullOrEmpty(produit.UniteStockId))
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitNonGereStock, BusinessErrorResGestionCom.Produit.ProduitNonGereStock);
                return false;
            }

            // This flag only restricts. When it is false, both lot-managed and other products
            // pass.
            if (filtre.GestionStockLot && !produit.GestionStockLot)
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleStockLot"));
                return false;
            }

            // The filter volume is converted to decimal and compared exactly with the packaging
            // volume, so 0.75 matches 0.75 but not 0.7501. When a volume is given, a product
            // without packaging always fails.
            if (filtre.VolumeConditionnement != null && (condiProduit == null || condiProduit.Volume != global::System.Convert.ToDecimal(filtre.VolumeConditionnement.Value)))
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleVolumeCondi"));
                return false;
            }

            #endregion

            #region Critères de type produit

            // Four flags drive the type section. estFiltreSurTypeProduit marks that the Commercial
            // bit was used. filtreSurTypePossible marks that any type test ran. filtreSurTypeActif
            // marks a test that also enables the derived/additional refinement.
            // estProduitCompatibleTypProduit holds the current verdict. Each later test runs only
            // while the verdict is false, so the requested types combine as an OR and the first
            // match wins.
            bool estFiltreSurTypeProduit = false;
            bool filtreSurTypeActif = false;
            bool estProduitCompatibleTypProduit = false;
            bool filtreSurTypePossible = false;

            // Commercial
            if (!estProduitCompatibleTypProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.Commercial) == ProduitListeCst.TypeProduitListeEnum.Commercial)
            {
                // Recording that the Commercial bit was used is what makes the Commercialisable
                // test below skip, even when this product turns out not to be commercial.
                estFiltreSurTypeProduit = true;
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                estProduitCompatibleTypProduit = ProduitRules.EstProduitCommercial(produit);
            }

            // Commercialisable        
            if (!estProduitCompatibleTypProduit && !estFiltreSurTypeProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.Commercialisable) == ProduitListeCst.TypeProduitListeEnum.Commercialisable)
            {
                // This test is reached only when the Commercial bit is absent. A filter with both
                // bits therefore judges the product by EstProduitCommercial alone at this stage.
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                estProduitCompatibleTypProduit = ProduitRules.EstProduitCommercialisable(produit);
            }

            // Vin alc vrac
            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.VracFamilleOuNonLoge) == ProduitListeCst.TypeProduitListeEnum.VracFamilleOuNonLoge)
            {
                // The bulk bit behaves differently depending on whether an earlier type test has
                // already run.
                if (filtreSurTypePossible)
                {
                    if (!estProduitCompatibleTypProduit)
                    {
                        // After an earlier test failed, only the bulk wine/alcohol type id is
                        // accepted here, and the refinement below is enabled.
                        filtreSurTypeActif = true;
                        filtreSurTypePossible = true;
                        estProduitCompatibleTypProduit = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, global::System.StringComparison.OrdinalIgnoreCase);
                    }
                }
                else if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.VracFamilleOuNonLoge) == ProduitListeCst.TypeProduitListeEnum.VracFamilleOuNonLoge)
                {
                    // When the bulk bit is the first type test, it also accepts a packaging with
                    // positive volume that is not Loge. For example, a packaging of volume 225
                    // with Loge false matches. filtreSurTypeActif stays false, so the refinement
                    // is skipped unless a later test sets it.
                    filtreSurTypePossible = true;

                    estProduitCompatibleTypProduit = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, global::System.StringComparison.OrdinalIgnoreCase) || (condiProduit != null && condiProduit.Volume > 0 && !condiProduit.Loge);
                }
            }

            // Champagne
            if (!estProduitCompatibleTypProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.Champagne) == ProduitListeCst.TypeProduitListeEnum.Champagne)
            {
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                // A product matches Champagne only if its VinAlc has the Champagne base-wine
                // appellation constant and is neither reserve nor vintage. A product with no
                // VinAlc never matches.
                estProduitCompatibleTypProduit = vinAlc != null && vinAlc.InaoAppelationId == global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE && !vinAlc.EstReserve && !vinAlc.Millesime;
            }

            // Package 
            if (!estProduitCompatibleTypProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.Package) == ProduitListeCst.TypeProduitListeEnum.Package)
            {
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                // A package matches on the COLIS_COMPOSE type id, ignoring case.
                estProduitCompatibleTypProduit = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE, global::System.StringComparison.OrdinalIgnoreCase);
            }

            // Produit dérivé
            if (!estProduitCompatibleTypProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitDerive) == ProduitListeCst.TypeProduitListeEnum.ProduitDerive)
            {
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                estProduitCompatibleTypProduit = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, global::System.StringComparison.OrdinalIgnoreCase);
            }

            // Produit additionnel
            if (!estProduitCompatibleTypProduit && global::Lanlavik.GC.GestionCom.Stock.StockRules.EstFiltreSurTypeProduitAdditionnel(filtre.TypeProduitListe))
            {
                // StockRules decides from the whole TypeProduitListe value whether the
                // additional-product test applies, rather than from a single bit.
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                estProduitCompatibleTypProduit = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, global::System.StringComparison.OrdinalIgnoreCase);
            }

            // Produit annexe stock
            if (!estProduitCompatibleTypProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitAnnexeStock) == ProduitListeCst.TypeProduitListeEnum.ProduitAnnexeStock)
            {
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                // Accepts six type ids: MATIERE_SECHE, CUVE_PRODUIT_OENOLOGIQUE,
                // CUVE_PRODUIT_ENTRETIEN, CUVE_PRODUIT_ADDITIONNEL, CONDITIONNEMENT and EMBALLAGE.
                estProduitCompatibleTypProduit = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.MATIERE_SECHE, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ENTRETIEN, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CONDITIONNEMENT, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.EMBALLAGE, global::System.StringComparison.OrdinalIgnoreCase);
            }

            // Produit annexe non stock
            if (!estProduitCompatibleTypProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitAnnexeNT) == ProduitListeCst.TypeProduitListeEnum.ProduitAnnexeNT)
            {
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;

                // Same list as the stock annex test minus CUVE_PRODUIT_ENTRETIEN. A
                // CUVE_PRODUIT_ENTRETIEN product passes the stock variant but not this one.
                estProduitCompatibleTypProduit = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.MATIERE_SECHE, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CONDITIONNEMENT, global::System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.EMBALLAGE, global::System.StringComparison.OrdinalIgnoreCase);
            }

            // Produit entête facture Vente
            if (!estProduitCompatibleTypProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.EnteteFactureVente) == ProduitListeCst.TypeProduitListeEnum.EnteteFactureVente)
            {
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                // The invoice-header types use object.Equals, which is case-sensitive when both
                // values are strings. The string.Equals tests above ignore case.
                estProduitCompatibleTypProduit = object.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.ArticleLigne)
               || object.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.ArticlePied);
            }

            // Produit Cuverie Oeno
            if (!estProduitCompatibleTypProduit && (filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitCuverieOenologique) == ProduitListeCst.TypeProduitListeEnum.ProduitCuverieOenologique)
            {
                filtreSurTypeActif = true;
                filtreSurTypePossible = true;
                // Matches only CUVE_PRODUIT_OENOLOGIQUE, again with object.Equals.
                estProduitCompatibleTypProduit = object.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE);
            }

            // When no type bit was examined, the product passes this section untouched. Example:
            // with filter Package|ProduitDerive and a PRODUIT_DERIVE product, Package fails and
            // ProduitDerive matches. Both flags are then set, the refinement runs only if
            // StockRules reports a mode, and a true verdict adds no violation.
            if (filtreSurTypePossible)
            {
                if (filtreSurTypeActif)
                {
                    // The derived/additional refinement runs only when StockRules reports an
                    // include or an exclude mode for the list.
                    if (Lanlavik.GC.GestionCom.Stock.StockRules.InclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe) || Lanlavik.GC.GestionCom.Stock.StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                    {
                        if (Lanlavik.GC.GestionCom.Stock.StockRules.ExclureFiltreProduitDeriveAdditionnel(filtre.TypeProduitListe))
                        {
                            if (!estProduitCompatibleTypProduit)
                            {
                                // In exclude mode, a product that failed every type test is still
                                // accepted when it is not derived and its code is SUCRE or MCR. A
                                // product that already matched keeps its verdict.
                                estProduitCompatibleTypProduit = !string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, global::System.StringComparison.OrdinalIgnoreCase) && (string.Equals(produit.Code, ProduitCst.CodeProduitCst.SUCRE, global::System.StringComparison.OrdinalIgnoreCase) || string.Equals(produit.Code, ProduitCst.CodeProduitCst.MCR, global::System.StringComparison.OrdinalIgnoreCase));
                            }
                        }
                        else
                        {
                            // Produit dérivé Sucre/Moût concentré rectifié.
                            BusinessResult<global::Lanlavik.GC.Cuverie.Parametres.TypePdtAdditionnelEnum> typePdtAdditionnel = this.InstanceFor<global::Lanlavik.GC.Cuverie.ITypeProduitAdditionnelProvider>(TypeProduitAdditionnelProviderDescription).DonnerTypeProduitAdditionnel(produit.Id);
                            // The provider is resolved through the description set by
                            // RegisterProduitAdditionnelProviderDescription. Its result is merged,
                            // so a failed lookup is reported even though the tests below still
                            // read Value.
                            businessResult.Merge(typePdtAdditionnel);

                            if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitAdditionnelEtDeriveSucre) == ProduitListeCst.TypeProduitListeEnum.ProduitAdditionnelEtDeriveSucre)
                            {
                                // In include mode the verdict is overwritten, not combined, so an
                                // earlier match is discarded. With the Sucre bit, only an
                                // additional product of kind Sucre or a derived product coded
                                // SUCRE passes. With neither the Sucre nor the MCR bit, the
                                // verdict stays as computed above.
                                estProduitCompatibleTypProduit = (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, global::System.StringComparison.OrdinalIgnoreCase) && typePdtAdditionnel.Value == global::Lanlavik.GC.Cuverie.Parametres.TypePdtAdditionnelEnum.Sucre) ||
                                    (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, global::System.StringComparison.OrdinalIgnoreCase) && string.Equals(produit.Code, ProduitCst.CodeProduitCst.SUCRE, global::System.StringComparison.OrdinalIgnoreCase));
                            }
                            else if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ProduitAdditionnelEtDeriveMcr) == ProduitListeCst.TypeProduitListeEnum.ProduitAdditionnelEtDeriveMcr)
                            {
                                // This is the MCR counterpart. The Sucre bit is tested first, so a
                                // list carrying both bits is judged on Sucre only.
                                estProduitCompatibleTypProduit = (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, global::System.StringComparison.OrdinalIgnoreCase) && typePdtAdditionnel.Value == global::Lanlavik.GC.Cuverie.Parametres.TypePdtAdditionnelEnum.MCR) ||
                                    (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, global::System.StringComparison.OrdinalIgnoreCase) && string.Equals(produit.Code, ProduitCst.CodeProduitCst.MCR, global::System.StringComparison.OrdinalIgnoreCase));
                            }
                        }
                    }
                }

                if (!estProduitCompatibleTypProduit)
                {
                    // Every type test shares one "incompatible type" message, so the violation
                    // does not say which requested type was missed.
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleTypeProduit"));
                    return false;
                }
            }

            // These bits admit only derived products. A non-derived product gets one
            // incompatibility violation for each bit set, and evaluation continues to the criteria
            // below instead of stopping here.
            if (!object.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE))
            {
                if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.SucreMCRffeCuveeEtPdtDerive) == ProduitListeCst.TypeProduitListeEnum.SucreMCRffeCuveeEtPdtDerive)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleTypeProduit"));
                }

                if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.NonBezirgianne) == ProduitListeCst.TypeProduitListeEnum.NonBezirgianne)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleTypeProduit"));
                }

                if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.NonBezirgianneCuvee) == ProduitListeCst.TypeProduitListeEnum.NonBezirgianneCuvee)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleTypeProduit"));
                }

                if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.ArticlePrestationService) == ProduitListeCst.TypeProduitListeEnum.ArticlePrestationService)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleTypeProduit"));
                }

                if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.FraisPort) == ProduitListeCst.TypeProduitListeEnum.FraisPort)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleTypeProduit"));
                }
            }

            // The VCI code is refused under every filter. Other products in a VCI family are
            // refused only when the filter does not allow VCI families. Because && binds tighter
            // than ||, the test reads: code is VCI, OR (VCI not allowed AND vinAlc is a VCI
            // family).
            if (string.Equals(produit.Code, ProduitCst.CodeProduitCst.VCI, global::System.StringComparison.OrdinalIgnoreCase)
            || !filtre.AfficherFamilleVCI && vinAlc != null && vinAlc.EstFamilleVCI)
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitNonAutorise, BusinessErrorResGestionCom.Produit.ProduitNonAutoriseFmt, produit.Code);
                return false;
            }

            // The BOURBES code is hidden unless the filter allows it.
            if (!filtre.AfficherProduitBourbes && string.Equals(produit.Code, ProduitCst.CodeProduitCst.BOURBES, global::System.StringComparison.OrdinalIgnoreCase))
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitNonAutorise, BusinessErrorResGestionCom.Produit.ProduitNonAutoriseFmt, produit.Code);
                return false;
            }

            // The nine characteristic criteria follow one pattern. A non-empty filter value must
            // equal the product's value, ignoring case. A null product value never equals a
            // non-empty filter value, so that product fails. The first mismatch returns false with
            // a message specific to that characteristic.
            if (filtre.ProduitCaracFilter != null)
            {
                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac1) && string.Compare(filtre.ProduitCaracFilter.Carac1, produit.Car1, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar1"));
                    return false;
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac2) && string.Compare(filtre.ProduitCaracFilter.Carac2, produit.Car2, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar2"));
                    return false;
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac3) && string.Compare(filtre.ProduitCaracFilter.Carac3, produit.Car3, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar3"));
                    return false;
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac4) && string.Compare(filtre.ProduitCaracFilter.Carac4, produit.Car4, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar4"));
                    return false;
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac5) && string.Compare(filtre.ProduitCaracFilter.Carac5, produit.Car5, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar5"));
                    return false;
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac6) && string.Compare(filtre.ProduitCaracFilter.Carac6, produit.Car6, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar6"));
                    return false;
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac7) && string.Compare(filtre.ProduitCaracFilter.Carac7, produit.Car7, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar7"));
                    return false;
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac8) && string.Compare(filtre.ProduitCaracFilter.Carac8, produit.Car8, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar8"));
                    return false;
                }

                if (!string.IsNullOrEmpty(filtre.ProduitCaracFilter.Carac9) && string.Compare(filtre.ProduitCaracFilter.Carac9, produit.Car9, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCar9"));
                    return false;
                }
            }

            #endregion

            #region Critères de VinAlc

            // Millesime
            if (!global::Lanlavik.GuidHelper.IsNullOrEmpty(filtre.MillesimeId))
            {
                 // Under the bulk bit, products of the bulk wine/alcohol type skip the vintage
                 // check. Every other product must carry the filter's MillesimeId.
                 if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.VracFamilleOuNonLoge) == ProduitListeCst.TypeProduitListeEnum.VracFamilleOuNonLoge)
                {
                    if (!global::Lanlavik.GuidHelper.IsEqual(produit.MillesimeId, filtre.MillesimeId) && !string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, global::System.StringComparison.OrdinalIgnoreCase))
                    {
                        businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleMillesime"));
                        return false;
                    }
                }
                else
                {
                    // Without the bulk bit, every product must match the vintage id.
                    if (!global::Lanlavik.GuidHelper.IsEqual(produit.MillesimeId, filtre.MillesimeId))
                    {
                        businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleMillesime"));
                        return false;
                    }
                }
            }

            // Couleur
            if (!string.IsNullOrEmpty(filtre.CouleurId))
            {
                // Colour, appellation, quality, fiscal label and VinAlc all depend on the family's
                // VinAlc. When vinAlc is null, the product fails as soon as any one of these is
                // set.
                if (vinAlc == null || string.Compare(vinAlc.CouleurId, filtre.CouleurId, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCouleurVinAlc"));
                    return false;
                }
            }

            // Appellation
            if (filtre.INAOAppellationId > 0)
            {
                // A null or zero appellation id disables this criterion, because a lifted
                // comparison with null is false. A VinAlc without an appellation fails whenever
                // the criterion applies.
                if (vinAlc == null || vinAlc.InaoAppelationId == null || vinAlc.InaoAppelationId.Value != filtre.INAOAppellationId.Value)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleAppellation"));
                    return false;
                }
            }

            // Qualité
            if (!string.IsNullOrEmpty(filtre.QualiteAlcId))
            {
                // The quality id is compared ignoring case, like the colour id.
                if (vinAlc == null || string.Compare(vinAlc.QualiteAlcId, filtre.QualiteAlcId, global::System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleQualiteAlc"));
                    return false;
                }
            }

            // Libellé fiscal
            if (!filtre.ListeLibelleFiscal.IsNullOrEmpty())
            {
                // A null or empty list disables the criterion. Otherwise the VinAlc's
                // DematLibelleFiscal must be one of the listed values.
                if (vinAlc == null || !filtre.ListeLibelleFiscal.Contains(vinAlc.DematLibelleFiscal))
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleQualiteAlc"));
                    return false;
                }
            }

            // VinAlc
            if (!global::Lanlavik.GuidHelper.IsNullOrEmpty(filtre.VinAlcId))
            {
                // The filter id is compared with the VinAlc reached through the family, not with
                // any id stored on the product.
                if (vinAlc == null || !global::Lanlavik.GuidHelper.IsEqual(vinAlc.Id, filtre.VinAlcId))
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleVinAlc"));
                    return false;
                }
            }

            #endregion

            #region Critères de cuvee

            // CuveeId
            if (!global::Lanlavik.GuidHelper.IsNullOrEmpty(filtre.CuveeId))
            {
                if ((filtre.TypeProduitListe & ProduitListeCst.TypeProduitListeEnum.VracFamilleOuNonLoge) == ProduitListeCst.TypeProduitListeEnum.VracFamilleOuNonLoge)
                {
                    // This applies the same bulk exemption as the vintage criterion. Under the
                    // bulk bit, bulk wine/alcohol products skip the cuvée check.
                    if (!global::Lanlavik.GuidHelper.IsEqual(produit.CuveeId, filtre.CuveeId) && !string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, global::System.StringComparison.OrdinalIgnoreCase))
                    {
                        businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCuvee"));
                        return false;
                    }
                }
                else
                {
                    if (!global::Lanlavik.GuidHelper.IsEqual(produit.CuveeId, filtre.CuveeId))
                    {
                        businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleCuvee"));
                        return false;
                    }
                }
            }

            #endregion

            #region Critères de famille

            // This is the direct family-id criterion. The multi-option family flags further down
            // are a separate test.
            if (!global::Lanlavik.GuidHelper.IsNullOrEmpty(filtre.FamPdtId) && !global::Lanlavik.GuidHelper.IsEqual(produit.FamPdtId, filtre.FamPdtId))
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleFamille"));
                return false;
            }

            #endregion

            #region Flags Filtre multiple

            // Conditionnement
            if (filtre.FiltreTypeConditionnement != ProduitListeCst.FiltreTypeConditionnement.PasDeFiltre)
            {
                // Selected options combine as an OR, and the loop stops at the first option that
                // is satisfied. Selecting both AvecConditionnement and SansConditionnement lets
                // every product through. For example, a product without CondiProduitId passes
                // through SansConditionnement.
                bool optionConditionnementValeur = false;
                foreach (var fcItem in (filtre.FiltreTypeConditionnement).GetAllSelectedItems())
                {
                    switch (fcItem)
                    {
                        case ProduitListeCst.FiltreTypeConditionnement.AvecConditionnement:
                            if (!produit.CondiProduitId.IsNullOrEmpty())
                            {
                                optionConditionnementValeur = true;
                            }

                            break;
                        case ProduitListeCst.FiltreTypeConditionnement.SansConditionnement:
                            if (produit.CondiProduitId.IsNullOrEmpty())
                            {
                                optionConditionnementValeur = true;
                            }

                            break;
                    }

                    if (optionConditionnementValeur)
                    {
                        break;
                    }
                }

                if (!optionConditionnementValeur)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleConditionnement"));
                    return false;
                }
            }

            // Famille
            if (filtre.FiltreFamille != ProduitListeCst.FiltreFamille.PasDeFiltre)
            {
                // Any family option requires the family to be loaded and to be the product's own
                // family. A product without FamPdtId therefore fails before any option is
                // examined.
                if (famPdt == null || !global::Lanlavik.GuidHelper.IsEqual(produit.FamPdtId, famPdt.Id))
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleFamille"));
                    return false;
                }

                bool optionValeur = false;
                foreach (var fcItem in (filtre.FiltreFamille).GetAllSelectedItems())
                {
                    switch (fcItem)
                    {
                        case ProduitListeCst.FiltreFamille.AssocieAUneFamilleVinAlc:
                            // Each option compares the family's TypeFamArt with a constant,
                            // ignoring case. The loop stops at the first option that holds.
                            if (string.Compare(famPdt.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, global::System.StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                optionValeur = true;
                            }

                            break;
                        case ProduitListeCst.FiltreFamille.AssocieAUneFamilleAutreArticle:
                            if (string.Compare(famPdt.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE, global::System.StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                optionValeur = true;
                            }

                            break;
                        case ProduitListeCst.FiltreFamille.AssocieAUneFamilleVinAlcEffervescent:
                            // AssocieAUneFamilleVinAlcEffervescent applies the same
                            // FAMILLE_VIN_ALCOOL test as AssocieAUneFamilleVinAlc.
                            if (string.Compare(famPdt.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, global::System.StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                optionValeur = true;
                            }

                            break;
                    }

                    if (optionValeur)
                    {
                        break;
                    }
                }

                // No selected option matched, so the product is rejected with the family message.
                if (!optionValeur)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleFamille"));
                    return false;
                }
            }

            // Contenant
            if (filtre.ContenantLogeVrac != null)
            {
                // Vrac rejects a packaging marked Loge but accepts a product with no packaging,
                // while Loge requires a packaging marked Loge. Both cases only record a violation,
                // so the stock check below still decides the return value.
                switch (filtre.ContenantLogeVrac)
                {
                    case ProduitListeCst.ContenantLogeVrac.Vrac:
                        if (condiProduit != null && condiProduit.Loge)
                        {
                            businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleVrac"));
                        }

                        break;
                    case ProduitListeCst.ContenantLogeVrac.Loge:
                        if (condiProduit == null || !condiProduit.Loge)
                        {
                            businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitIncompatible, BusinessErrorResGestionCom.Produit.ProduitIncompatibleFmt, produit.Code, global::Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Produits.Erreur.Produit.CritereIncompatibleLoge"));
                        }

                        break;
                }
            }
            #endregion

            #region Produit en stock

            // The stock criterion is evaluated last. Its Value becomes the method's answer, and
            // its violations join the same result.
            BusinessResult<bool> produitStockPresent = this.ProduitStockListeAAjouter(produit, famPdt, filtre);
            businessResult.Merge(produitStockPresent);
            return produitStockPresent.Value;

            #endregion
        }

        /// <summary>
        /// Determine si le produit est compatible avec le filtre Produit en stock.
        /// </summary>
        /// <param name="pdt">Produit.</param>
        /// <param name="famArt">Famille produit.</param>
        /// <param name="filtre">Filtre.</param>
        /// <returns>Produit compatible recherche produit.</returns>
        private BusinessResult<bool> ProduitStockListeAAjouter(global::Lanlavik.GC.GestionCom.Produits.Produit pdt, global::Lanlavik.GC.GestionCom.Produits.FamArt famArt, ProduitListeFilter filtre)
        {
            BusinessResult<bool> class2Br = new BusinessResult<bool>();
            // Defaults to true. A filter with neither VinAlcIdCompatible nor CategPdtImposableId
            // therefore accepts every non-null product.
            bool produitStockPresent = true;
            if (pdt != null && filtre != null)
            {
                if (filtre.VinAlcIdCompatible.IsNullOrEmpty() && string.IsNullOrEmpty(filtre.CategPdtImposableId))
                {
                    produitStockPresent = true;
                }
                else
                {
                    BusinessResult classBr;
                    global::Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc = null;
                    // Both remaining criteria need the family's VinAlc. Without a family VinAlcId,
                    // or when it cannot be loaded, the method returns before Value is assigned,
                    // carrying only the load violations.
                    if (famArt != null && !famArt.VinAlcId.IsNullOrEmpty())
                    {
                        vinAlc = this.InstanceFor<global::Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerElement(famArt.VinAlcId, out classBr);
                        class2Br.Merge(classBr);
                        if (vinAlc == null)
                        {
                            return class2Br;
                        }
                    }
                    else
                    {
                        return class2Br;
                    }

                    // Compatibility is judged by loading the filter's VinAlc and handing the pair
                    // to VinAlcRules.EstCompatible.
                    if (!filtre.VinAlcIdCompatible.IsNullOrEmpty())
                    {
                        if (!famArt.VinAlcId.IsNullOrEmpty())
                        {
                            global::Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlcCompatible = this.InstanceFor<global::Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerElement(filtre.VinAlcIdCompatible.Value, out classBr);
                            // A filter VinAlc that cannot be found makes the product incompatible.
                            if (vinAlcCompatible == null)
                            {
                                produitStockPresent = false;
                            }
                            else
                            {
                                class2Br.Merge(global::Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstCompatible(vinAlc, vinAlcCompatible));
                                // The decision looks at every Error-level violation in class2Br.
                                // That includes violations merged from loading the product's
                                // VinAlc, not only those from EstCompatible.
                                produitStockPresent = !class2Br.HasViolations(BusinessViolationLevel.Error);
                            }
                        }
                        else
                        {
                            produitStockPresent = false;
                        }
                    }

                    if (produitStockPresent && !string.IsNullOrEmpty(filtre.CategPdtImposableId))
                    {
                        // Runs only while the product is still accepted. It passes when at least
                        // one DroitsTaxes entry has the filter's category id, ignoring case; for
                        // example, filter "abc" matches an entry "ABC".
                        produitStockPresent = vinAlc.DroitsTaxes.Exists(d => string.Equals(d.CategPdtImposableId, filtre.CategPdtImposableId, global::System.StringComparison.OrdinalIgnoreCase));
                    }
                }
            }
            else
            {
                // With a null product or a null filter, the answer is simply whether a product was
                // given.
                produitStockPresent = pdt != null;
            }

            // Every path that reaches this line sets Value explicitly. The early returns above do
            // not.
            class2Br.Value = produitStockPresent;
            return class2Br;
        }
        #endregion
    }
}
