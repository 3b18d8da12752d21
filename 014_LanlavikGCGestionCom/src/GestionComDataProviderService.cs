/*
 * Loads the commercial-management reference data on demand. The caller passes a list of entity
 * type names. TryChargerDonneesReference checks each type name it knows, calls the matching
 * service, merges that service's BusinessResult, and copies the loaded items into one
 * GestionComDonneesRef. It also removes each handled name from the caller's list.
 * ChargerDonneesReference runs that step first, then has the compta-mat, common and tiers
 * providers fill their sub-objects from the same list, merging their violations. Because handled
 * names are removed as they go, any name still in the list at the end is treated as unknown and
 * makes the instance method throw.
 */
namespace Lanlavik.GC.GestionCom
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.ServiceModel;


    /// <summary>
    /// Fournisseur des données de référence de la gestion commerciale
    /// </summary>
    public class GestionComDataProviderService : ServiceBase, IGestionComDataProviderService
    {
        /// <summary>
        /// Chargement de toutes les données de référence
        /// </summary>
        /// <param name="listeIdEntite">Liste des entités à retourner</param>
        /// <returns>Les données de références</returns>
        public GestionComDonneesRef ChargerDonneesReference(List<string> listeIdEntite, out BusinessResult businessResult)
        {
            // This call fills businessResult and consumes the names it recognises. It returns null
            // only when loading EntrepriseFacturante, Emplacement or Depot fails, and in that case
            // the three sub-providers below are not called at all.
            GestionComDonneesRef gestionComDataRef = GestionComDataProviderService.TryChargerDonneesReference(listeIdEntite, out businessResult);

            if (gestionComDataRef != null)
            {
                // Each sub-provider reports into its own result, so the violations of one provider
                // never change the IsSuccess checks made inside another.
                BusinessResult comptaMatBusinessResult;
                gestionComDataRef.ComptaMatDonneesRef = ComptaMat.ComptaMatDataProviderService.TryChargerDonneesReference(listeIdEntite, out comptaMatBusinessResult);

                // Only results that carry violations are merged. A clean sub-result adds nothing
                // to businessResult, so after this point the caller sees success only if every
                // step succeeded.
                if (comptaMatBusinessResult.HasViolations())
                {
                    businessResult.Merge(comptaMatBusinessResult);
                }

                BusinessResult commonBusinessResult;
                gestionComDataRef.CommonDonneesRef = CommonDataProviderService.TryChargerDonneesReference(listeIdEntite, out commonBusinessResult);

                if (commonBusinessResult.HasViolations())
                {
                    businessResult.Merge(commonBusinessResult);
                }

                // Unlike the two static providers above, the tiers provider is an instance and
                // returns its data inside a typed BusinessResult instead of through an out
                // parameter.
                TiersDataProviderService tiersDataService = new TiersDataProviderService();
                BusinessResult<TiersDonneesRef> tiersBusinessResult = tiersDataService.TryChargerDonneesReference(listeIdEntite);

                if (tiersBusinessResult.HasViolations())
                {
                    businessResult.Merge(tiersBusinessResult);
                }

                // Value is assigned whether or not violations were found, so TiersDonneesRef may
                // hold partial data or whatever Value contains on failure; callers must look at
                // businessResult first.
                gestionComDataRef.TiersDonneesRef = tiersBusinessResult.Value;
            }

            // The list has been consumed in place by the providers, so any name still in it was
            // handled by none of them. Example: for ["Depot", "Foo"], Depot is loaded and removed,
            // "Foo" is left, and the exception names "Foo". If the first step returned null, the
            // names it had not yet removed are still present, so the exception names the first of
            // them.
            if (listeIdEntite.Count > 0)
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture, "The service {0} was not found in GestionComDataProviderService", listeIdEntite[0]));
            }

            // This can be null when one of the three aborting blocks failed. The violations
            // explaining why are in businessResult.
            return gestionComDataRef;
        }

        /// <summary>
        /// Methode qui retourne les entites Gestion Commerciale
        /// </summary>
        /// <param name="listeIdEntite">Liste de type d'entite</param>
        /// <returns>La classe de donnees de reference de la gestion commerciale</returns>
        public static GestionComDonneesRef TryChargerDonneesReference(List<string> listeIdEntite, out BusinessResult businessResult)
        {
            // The out parameter is assigned before anything else, so every return path, including
            // the early null returns, hands back a result object the caller can inspect.
            businessResult = new BusinessResult();

            // Each block adds into a collection or property of this single container, and blocks
            // for names absent from the list leave their part as the constructor made it.
            GestionComDonneesRef gestionComDataRef = new GestionComDonneesRef();

            // The check runs before the first Contains call on the list.
            Requires.NotNull(listeIdEntite, "listeIdEntite");

            // Pour chaque objet on appelle le traitement equivalant en retirant l'objet de la liste.

            // EntrepriseFacturante
            if (listeIdEntite.Contains(typeof(Common.Tiers.EntrepriseFacturante).Name))
            {
                // Each block follows the same pattern: test whether the type name was requested,
                // call the service, merge its result, copy the data, then remove the name so the
                // caller's final leftover check does not count it as unknown.
                BusinessResult<List<Common.Tiers.EntrepriseFacturante>> lstEntrepriseFacturantesResult = null;

                Common.Tiers.EntrepriseFacturanteService service = new Common.Tiers.EntrepriseFacturanteService();
                lstEntrepriseFacturantesResult = service.ChargerListeEntreprisesFacturantes();
                // businessResult is cumulative across all blocks, so IsSuccess here reflects every
                // merge made so far, not only this service's result.
                businessResult.Merge(lstEntrepriseFacturantesResult);

                // This block and the next two stop the whole load on failure and return null. They
                // leave their own name and all later names in the list.
                if (!businessResult.IsSuccess)
                {
                    return null;
                }

                // The data is copied only after the success test, so a failed load never adds a
                // partial list.
                gestionComDataRef.Entreprise.AddRange(lstEntrepriseFacturantesResult.Value);
                // The name is removed only after a successful load. The early return above skips
                // this line, which is why a failed name is still present for the caller's check.
                listeIdEntite.Remove(typeof(Common.Tiers.EntrepriseFacturante).Name);
            }

            // Emplacements
            if (listeIdEntite.Contains(typeof(Emplacement).Name))
            {
                List<Emplacement> lstEmplacement = null;

                EmplacementService emplacementService = new EmplacementService();

                BusinessResult lstEmplacementGlobalResult;
                lstEmplacement = emplacementService.ChargerLstEmplacement(out lstEmplacementGlobalResult);
                businessResult.Merge(lstEmplacementGlobalResult);

                if (!businessResult.IsSuccess)
                {
                    // Same aborting rule as the entreprise block: a failure here drops everything
                    // loaded so far and returns null instead of the container.
                    return null;
                }

                gestionComDataRef.ListeEmplacement.AddRange(lstEmplacement);
                listeIdEntite.Remove(typeof(Emplacement).Name);
            }

            // Depots
            if (listeIdEntite.Contains(typeof(Depot).Name))
            {
                List<Depot> lstDepots = null;

                DepotService depotService = new DepotService();

                // Cache Depot
                BusinessResult lstDepotGlobalResult;
                lstDepots = depotService.ChargerListeDepots(out lstDepotGlobalResult);
                businessResult.Merge(lstDepotGlobalResult);

                if (!businessResult.IsSuccess)
                {
                    // Depot is the last block that aborts. From the Cuvee block on, a failure no
                    // longer stops the method.
                    return null;
                }

                gestionComDataRef.Depots.AddRange(lstDepots);
                listeIdEntite.Remove(typeof(Depot).Name);
            }

            // Cuvees
            if (listeIdEntite.Contains(typeof(Cuvee).Name))
            {
                List<Cuvee> lstCuvee = null;

                CuveeService cuveeService = new CuveeService();

                // Cache cuvees
                BusinessResult lstCuveeGlobalResult;
                lstCuvee = cuveeService.ChargerListeCuvee(out lstCuveeGlobalResult);
                businessResult.Merge(lstCuveeGlobalResult);

                // From here on, failures do not return early. Because IsSuccess is cumulative, one
                // failed load makes every later block skip its copy while still calling its
                // service. Example: with ["Cuvee", "UniteStock"] and a failing Cuvee load,
                // UniteStock is still loaded and merged, but neither list is filled, and the
                // container is returned non-null.
                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.Cuvees.AddRange(lstCuvee);
                }

                // The name is removed even when loading failed, so in non-aborting blocks a
                // failure shows up only as a violation in businessResult and never as the
                // unknown-name exception.
                listeIdEntite.Remove(typeof(Cuvee).Name);
            }

            // Unites de stock
            if (listeIdEntite.Contains(typeof(UniteStock).Name))
            {
                List<UniteStock> lstUniteStock = null;

                StockParamFixeService stockParamFixeService = new StockParamFixeService();

                // Cache UniteStock
                BusinessResult lstUniteStockGlobalResult;
                lstUniteStock = stockParamFixeService.ChargerListeUniteStock(out lstUniteStockGlobalResult);
                businessResult.Merge(lstUniteStockGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.UnitesStock.AddRange(lstUniteStock);
                }

                listeIdEntite.Remove(typeof(UniteStock).Name);
            }

            // Conditionnements
            if (listeIdEntite.Contains(typeof(Conditionnement).Name))
            {
                List<Conditionnement> lstConditionnement = null;

                ProduitService produitService = new ProduitService();

                // Cache Conditionnement
                BusinessResult lstConditionnementGlobalResult;
                lstConditionnement = produitService.ChargerListeConditionnement(out lstConditionnementGlobalResult);
                businessResult.Merge(lstConditionnementGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.Conditionnements.AddRange(lstConditionnement);
                }

                listeIdEntite.Remove(typeof(Conditionnement).Name);
            }

            // Notions de cuvée
            if (listeIdEntite.Contains(typeof(NotionCuvee).Name))
            {
                List<NotionCuvee> lstNotionCuvee = null;

                // Cuvees and notions of cuvee come from the same service type, through separate
                // instances and separate calls, each merged on its own.
                CuveeService notionCuveeService = new CuveeService();

                // Cache NotionCuvee
                BusinessResult lstNotionCuveeGlobalResult;
                lstNotionCuvee = notionCuveeService.ChargerListeNotionCuvee(out lstNotionCuveeGlobalResult);
                businessResult.Merge(lstNotionCuveeGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.NotionsCuvee.AddRange(lstNotionCuvee);
                }

                listeIdEntite.Remove(typeof(NotionCuvee).Name);
            }

            // ParamStock pour le cache
            if (listeIdEntite.Contains(typeof(ParamStock).Name))
            {
                ParamStockService paramStockService = new ParamStockService();

                BusinessResult paramStockServiceResult;
                ParamStock paramStock = paramStockService.ChargerParamStock(out paramStockServiceResult);

                businessResult.Merge(paramStockServiceResult);

                // ParamStock is a single object rather than a list. On failure the container keeps
                // the value it got from its constructor.
                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.ParamStock = paramStock;
                }

                listeIdEntite.Remove(typeof(ParamStock).Name);
            }

            // ParamGenCaisse
            if (listeIdEntite.Contains(typeof(TPV.ParamGenCaisse).Name))
            {
                TPV.ParamGenCaisseService paramGenCaisseService = new TPV.ParamGenCaisseService();
                // This service returns its data inside the typed result, so the copy below reads
                // businessResultParamGenCaisse.Value instead of an out-parameter list.
                BusinessResult<List<TPV.ParamGenCaisse>> businessResultParamGenCaisse = paramGenCaisseService.ChargerListeParamGenCaisse();

                businessResult.Merge(businessResultParamGenCaisse);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.ParamGenCaisses.AddRange(businessResultParamGenCaisse.Value);
                }

                listeIdEntite.Remove(typeof(TPV.ParamGenCaisse).Name);
            }

            // Capsules
            if (listeIdEntite.Contains(typeof(Capsule).Name))
            {
                List<Capsule> lstCapsules = null;

                ProduitService capsuleService = new ProduitService();

                // Cache Capsules
                BusinessResult lstCapsuleGlobalResult;
                // The COMPLETE list type is requested, so the cached capsules are whatever that
                // variant of ChargerListeCapsule returns.
                lstCapsules = capsuleService.ChargerListeCapsule(CapsuleListeCst.TypeCapsuleListeEnum.COMPLETE, out lstCapsuleGlobalResult);
                businessResult.Merge(lstCapsuleGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.Capsules.AddRange(lstCapsules);
                }

                listeIdEntite.Remove(typeof(Capsule).Name);
            }

            // Depôts sociétés
            if (listeIdEntite.Contains(typeof(DepotSociete).Name))
            {
                List<DepotSociete> lstDepotsSocietes = null;

                DepotService depotService = new DepotService();

                // Cache Depot
                BusinessResult lstDepotGlobalResult;
                // DepotSociete is loaded by a second DepotService instance through a separate
                // call, apart from the Depot block above, so requesting one type does not load the
                // other.
                lstDepotsSocietes = depotService.ChargerListeDepotsSocietes(out lstDepotGlobalResult);
                businessResult.Merge(lstDepotGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.DepotsSocietes.AddRange(lstDepotsSocietes);
                }

                listeIdEntite.Remove(typeof(DepotSociete).Name);
            }

            // Affectation des modes d'apposition
            if (listeIdEntite.Contains(typeof(AppositionMode).Name))
            {
                List<AppositionMode> lstAppositionMode = null;

                Stock.StockParamFixeService appositionModeService = new Stock.StockParamFixeService();

                // Cache AppositionMode
                BusinessResult lstAppositionModeGlobalResult;
                // Apposition modes and stock units both come from StockParamFixeService, each
                // through its own instance and call.
                lstAppositionMode = appositionModeService.ChargerListeAppositionMode(out lstAppositionModeGlobalResult);
                businessResult.Merge(lstAppositionModeGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.AppositionModes.AddRange(lstAppositionMode);
                }

                listeIdEntite.Remove(typeof(AppositionMode).Name);
            }

            // Composition des codes
            if (listeIdEntite.Contains(typeof(CompoCodeElement).Name))
            {
                List<CompoCodeElement> lstCompoCodeElement = null;

                CompoCodeService compoCodeService = new CompoCodeService();

                // Cache CompoCodeElement
                BusinessResult lstCompoCodeElementGlobalResult;
                // Composition code elements come from CompositionCode, which reports through an
                // out result like the other list loaders.
                lstCompoCodeElement = compoCodeService.CompositionCode(out lstCompoCodeElementGlobalResult);
                businessResult.Merge(lstCompoCodeElementGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.CompoCodeElements.AddRange(lstCompoCodeElement);
                }

                listeIdEntite.Remove(typeof(CompoCodeElement).Name);
            }

            // Familles d'articles
            if (listeIdEntite.Contains(typeof(FamArt).Name))
            {
                List<FamArt> lstFamArt = null;

                FamArtService familleArticleService = new FamArtService();

                BusinessResult lstFamArtGlobalResult;
                // Article families are copied into FamArt only when every merge so far has
                // succeeded.
                lstFamArt = familleArticleService.ChargerListe(out lstFamArtGlobalResult);
                businessResult.Merge(lstFamArtGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.FamArt.AddRange(lstFamArt);
                }

                listeIdEntite.Remove(typeof(FamArt).Name);
            }

            // Emballages
            if (listeIdEntite.Contains(typeof(Emballage).Name))
            {
                List<Emballage> lstEmballages = null;
                // A new ProduitService is created here, as in the conditionnement and capsule
                // blocks. No service instance is shared between blocks.
                ProduitService produitService = new ProduitService();

                BusinessResult lstEmballagesGlobalResult;
                lstEmballages = produitService.ChargerListeEmballage(out lstEmballagesGlobalResult);
                businessResult.Merge(lstEmballagesGlobalResult);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.Emballages.AddRange(lstEmballages);
                }

                listeIdEntite.Remove(typeof(Emballage).Name);
            }

            // Gratuités
            if (listeIdEntite.Contains(typeof(Documents.Gratuite).Name))
            {
                Documents.GratuiteService gratuiteService = new Documents.GratuiteService();
                // The result type is inferred from ChargerListe; its Value is copied below without
                // the null test used by later blocks.
                var result = gratuiteService.ChargerListe();
                businessResult.Merge(result);

                if (businessResult.IsSuccess)
                {
                    gestionComDataRef.Gratuites.AddRange(result.Value);
                }

                listeIdEntite.Remove(typeof(Documents.Gratuite).Name);
            }

            // ParamGenTiers
            if (listeIdEntite.Contains(typeof(ParamGenTiers).Name))
            {
                ParamGenTiersService paramGenTiersService = new ParamGenTiersService();
                BusinessResult<ParamGenTiers> businessResultParamGenTiers = paramGenTiersService.ChargerParamGenTiers();

                businessResult.Merge(businessResultParamGenTiers);

                // From this block on, the copy also requires a non-null Value. Success with a null
                // value leaves ParamGenTiers as the constructor set it instead of overwriting it
                // with null.
                if (businessResult.IsSuccess && businessResultParamGenTiers.Value != null)
                {
                    gestionComDataRef.ParamGenTiers = businessResultParamGenTiers.Value;
                }

                listeIdEntite.Remove(typeof(ParamGenTiers).Name);
            }

            // Familles de tiers
            if (listeIdEntite.Contains(typeof(FamilleTiers).Name))
            {
                FamilleTiersService familleTiersService = new FamilleTiersService();
                // The families come back as an IEnumerable, and AddRange enumerates them once into
                // the container's list.
                BusinessResult<IEnumerable<FamilleTiers>> businessResultFamilleTiers = familleTiersService.ChargerListeFamilleTiers();

                businessResult.Merge(businessResultFamilleTiers);

                if (businessResult.IsSuccess && businessResultFamilleTiers.Value != null)
                {
                    gestionComDataRef.Familles.AddRange(businessResultFamilleTiers.Value);
                }

                listeIdEntite.Remove(typeof(FamilleTiers).Name);
            }

            // Langues
            if (listeIdEntite.Contains(typeof(Langue).Name))
            {
                DonneesFixesCommunService donneesFixesCommunService = new DonneesFixesCommunService();
                // Languages come from the common fixed-data service. The copy needs both overall
                // success and a non-null Value.
                BusinessResult<IEnumerable<Langue>> businessResultLangue = donneesFixesCommunService.ChargerListeLangue();

                businessResult.Merge(businessResultLangue);

                if (businessResult.IsSuccess && businessResultLangue.Value != null)
                {
                    gestionComDataRef.ListeLangues.AddRange(businessResultLangue.Value);
                }

                listeIdEntite.Remove(typeof(Langue).Name);
            }

            // Foires/Salons
            if (listeIdEntite.Contains(typeof(FoireSalon).Name))
            {
                FoiresSalonsService foiresSalonsService = new FoiresSalonsService();
                // Fairs and shows are copied only when the merged result is still successful and
                // the service returned a sequence.
                BusinessResult<IEnumerable<FoireSalon>> businessResultFoire = foiresSalonsService.ChargerListeFoiresSalons();

                businessResult.Merge(businessResultFoire);

                if (businessResult.IsSuccess && businessResultFoire.Value != null)
                {
                    gestionComDataRef.ListeFoires.AddRange(businessResultFoire.Value);
                }

                listeIdEntite.Remove(typeof(FoireSalon).Name);
            }

            // Sites
            if (listeIdEntite.Contains(typeof(TPV.Site).Name))
            {
                TiersService tierService = new TiersService();
                // Sites are loaded through TiersService, not a TPV service, and are stored in
                // ListeSites.
                BusinessResult<IEnumerable<TPV.Site>> businessResultSite = tierService.ChargerListeSite();

                businessResult.Merge(businessResultSite);

                if (businessResult.IsSuccess && businessResultSite.Value != null)
                {
                    gestionComDataRef.ListeSites.AddRange(businessResultSite.Value);
                }

                listeIdEntite.Remove(typeof(TPV.Site).Name);
            }

            // TPVJourneeCaisse
            if (listeIdEntite.Contains(typeof(TPV.TPVJourneeCaisse).Name))
            {
                TPV.CaisseService tpvJourneeCaisseService = new TPV.CaisseService();

                // Only the last cash-register day of each register, as returned by
                // ChargerListeDerniereJourneeCaisse, is cached in ListeTPVJourneeCaisse.
                BusinessResult<List<TPV.TPVJourneeCaisse>> businessResultTPVJourneeCaisse = tpvJourneeCaisseService.ChargerListeDerniereJourneeCaisse();

                businessResult.Merge(businessResultTPVJourneeCaisse);

                if (businessResult.IsSuccess && businessResultTPVJourneeCaisse.Value != null)
                {
                    gestionComDataRef.ListeTPVJourneeCaisse.AddRange(businessResultTPVJourneeCaisse.Value);
                }

                listeIdEntite.Remove(typeof(TPV.TPVJourneeCaisse).Name);
            }

            // ProduitReferenceChaptalisation
            if (listeIdEntite.Contains(typeof(ProduitReferenceChaptalisation).Name))
            {
                ProduitReferenceChaptalisationService produitReferenceChaptalisationService = new ProduitReferenceChaptalisationService();

                // Chaptalisation reference products are loaded as a List, and the copy is skipped
                // when Value is null.
                BusinessResult<List<ProduitReferenceChaptalisation>> businessProduitReferenceChaptalisation = produitReferenceChaptalisationService.ChargerListe();

                businessResult.Merge(businessProduitReferenceChaptalisation);

                if (businessResult.IsSuccess && businessProduitReferenceChaptalisation.Value != null)
                {
                    gestionComDataRef.ListeProduitReferenceChaptalisation.AddRange(businessProduitReferenceChaptalisation.Value);
                }

                listeIdEntite.Remove(typeof(ProduitReferenceChaptalisation).Name);
            }

            // Collaborateurs
            if (listeIdEntite.Contains(typeof(CollaborateurGC).Name))
            {
                CollaborateurGCService collaborateurGCService = new CollaborateurGCService();
                // Collaborators are copied into ListeCollaborateur under the same success and
                // non-null rule as the blocks before it.
                BusinessResult<IEnumerable<CollaborateurGC>> businessResultListeCollaborateur = collaborateurGCService.ChargerCollaborateursGC();

                businessResult.Merge(businessResultListeCollaborateur);

                if (businessResult.IsSuccess && businessResultListeCollaborateur.Value != null)
                {
                    gestionComDataRef.ListeCollaborateur.AddRange(businessResultListeCollaborateur.Value);
                }

                listeIdEntite.Remove(typeof(CollaborateurGC).Name);
            }

            // Emplacement Par Defaut
            if (listeIdEntite.Contains(typeof(EmplacementDepotDefaut).Name))
            {
                EmplacementService emplacementService = new EmplacementService();
                List<EmplacementDepotDefaut> listeEmplacemenParDefaut;
                BusinessResult lsteEmplacementParDefautResult;
                // This loader reports through an out result, so the null test below is on the
                // returned list itself, not on a Value property.
                listeEmplacemenParDefaut = emplacementService.ListeEmplacementParDefaut(out lsteEmplacementParDefautResult);

                businessResult.Merge(lsteEmplacementParDefautResult);

                if (businessResult.IsSuccess && listeEmplacemenParDefaut != null)
                {
                    gestionComDataRef.ListeEmplacementParDefaut.AddRange(listeEmplacemenParDefaut);
                }

                listeIdEntite.Remove(typeof(EmplacementDepotDefaut).Name);
            }

            // Taux BVD Liés par défaut Par référentiel
            if (listeIdEntite.Contains(typeof(DegorgementTauxBVDLiesReferentiel).Name))
            {
                DegorgementService degorgementService = new DegorgementService();
                // Default linked BVD rates are loaded for every referential by one call and copied
                // into ListeTauxBVDLiesDefaut.
                BusinessResult<List<DegorgementTauxBVDLiesReferentiel>> listeTauxBVDLiesParRef = degorgementService.ChargerListeTauxBVDLies();

                businessResult.Merge(listeTauxBVDLiesParRef);

                if (businessResult.IsSuccess && listeTauxBVDLiesParRef.Value != null)
                {
                    gestionComDataRef.ListeTauxBVDLiesDefaut.AddRange(listeTauxBVDLiesParRef.Value);
                }

                listeIdEntite.Remove(typeof(DegorgementTauxBVDLiesReferentiel).Name);
            }

            // The container is returned even when blocks after Depot failed, possibly with empty
            // lists, so success must be read from businessResult and not from a non-null return.
            return gestionComDataRef;
        }
    }
}
