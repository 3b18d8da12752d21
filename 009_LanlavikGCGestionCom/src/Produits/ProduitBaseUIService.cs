using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Extensions;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Parametrage;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Devis;
using Lanlavik.GC.GestionCom.InterfaceDoc;

namespace Lanlavik.GC.GestionCom.Produits
{
    public partial class ProduitBaseUIService : UIServiceCacheBase<ProduitBaseUIService, Guid, ProduitBase>
    {
        #region "Structures"
        #endregion

        #region "Constantes"
        /// <summary>
        /// Single cache description shared by every instance and handed to the base class through
        /// GetCacheDescription; its scope is ObjectScope.Transaction.
        /// </summary>
        private static readonly CacheDescription<Guid, ProduitBase> _produitCacheDescription = new CacheDescription<Guid, ProduitBase>(ObjectScope.Transaction);
        #endregion

        #region "Variables"
        /// <summary>
        /// Total number of progress steps, written by the public list loaders just before a Wait is
        /// started and read by ChargerProduitsAppelService to size each Progress call. It is only
        /// read when a Wait exists, so a value left over from an earlier call without a progress
        /// bar is not used.
        /// </summary>
        int _maximumStep;
        /// <summary>
        /// For each product id, the price categories (CategTarifaire, or "" when no filter is
        /// given) whose prices have been merged into the product's tarif list.
        /// DonnerInfosManquantes reads it to decide whether tarifs must be reloaded, and
        /// InvaliderElement removes the entry when tarifs are invalidated.
        /// </summary>
        private Dictionary<Guid, List<string>> _dicProdTarifCateg = new Dictionary<Guid, List<string>>();
        #endregion

        #region "Propriétés"
        #endregion

        #region "Evènements déclenchés"
        #endregion

        #region "Evènements gérés"
        #endregion

        #region "Méthodes"
        protected override CacheDescription<Guid, ProduitBase> GetCacheDescription()
        {
            return _produitCacheDescription;
        }

        /// <summary>
        /// Single-key loader for the cache base class; it requests ProduitBaseChargementEnum.None,
        /// so no optional part is asked for, and parts are added later on demand.
        /// </summary>
        protected override ProduitBase ChargerElement(Guid key, out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitBaseService>.Instance.ChargerProduitBaseParId(key, ProduitBaseChargementEnum.None, out br);
        }

        #region DonnerProduitBaseInfosParId
        /// <summary>
        /// Retourne les infos demandées pour un produitBase
        /// </summary>
        /// <param name="key">Guid du produit base</param>
        /// <param name="infosACharger">Enum contenant les infos à renvoyer</param>
        /// <returns>Le produitBase avec les infos demandées</returns>
        public ProduitBase DonnerProduitBaseInfosParId(Guid key, ProduitBaseChargementEnum infosACharger, out BusinessResult br)
        {
            // Passes a freshly constructed filter rather than null, so the price category used for
            // tarif checks comes from that default object.
            return DonnerProduitBaseInfosParId(key, infosACharger, new ProduitBaseChargementFilterCompl(), out br);
        }

        /// <summary>
        /// Retourne les infos demandées pour un produitBase
        /// </summary>
        /// <param name="key">Guid du produit base</param>
        /// <param name="infosACharger">Enum contenant les infos à renvoyer</param>
        /// <param name="filtreCompl">Filtre à prévoir pour le chargement des informations.</param>
        /// <returns>Le produitBase avec les infos demandées</returns>
        public ProduitBase DonnerProduitBaseInfosParId(Guid key, ProduitBaseChargementEnum infosACharger, ProduitBaseChargementFilterCompl filtreCompl, out BusinessResult br)
        {
            ProduitBase produitBase = null;
            // Starts as a new result so that a cache hit with nothing missing returns without any
            // service call and with this untouched result.
            br = new BusinessResult();

            // False on the miss path, so ChargerProduitsAppelService performs a plain full load
            // instead of completing a cached instance.
            bool presentEnCache = false;
            if (!Cache.TryGetByTechnicalKey(key, out produitBase))
            {
                // Cache miss: every requested part is loaded in one pass through the same code the
                // list loaders use, with no progress bar.
                produitBase = ChargerAppelService(key, infosACharger, filtreCompl, presentEnCache, out br);

                // Je mets le produit dans le cache que s'il n'est pas null et qu'il n'y a pas d'erreur lors du chargement.
                if (br.IsSuccess && produitBase != null)
                    AjouterElement(produitBase);

                // Returned even on failure, with br carrying the error; the product was not
                // cached, so the next call tries the service again.
                return produitBase;
            }

            // From here produitBase is the cached instance, and the service call below runs in
            // completion mode.
            presentEnCache = true;
            // Example: the cached product has ProduitInfos but a null ProduitImage, and the caller
            // asks for ProduitInfos | ProduitImage; only ProduitImage comes back as missing.
            ProduitBaseChargementEnum infosManquantes = DonnerInfosManquantes(produitBase, infosACharger, filtreCompl);

            // With nothing missing, no service call is made and the cached instance is returned
            // directly.
            if (infosManquantes > ProduitBaseChargementEnum.None)
            {
                // Only the missing flags are requested, so parts already in the cache are not
                // fetched again.
                ProduitBase produitAAjouter = ChargerAppelService(key, infosManquantes, filtreCompl, presentEnCache, out br);

                // CompleterProduitBase copies only the parts named in infosManquantes onto the
                // cached instance; on failure this copy is skipped and br reports the error.
                if (br.IsSuccess)
                    CompleterProduitBase(produitBase, produitAAjouter, infosManquantes);
            }

            return produitBase;
        }
        #endregion

        /// <summary>
        /// Charge les produits relatifs aux ids passés en paramètre avec le chargement demandé
        /// </summary>
        /// <param name="listeId"></param>
        /// <param name="produitBaseChargement"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public List<ProduitBase> ChargerListeProduit(List<Guid> listeId, ProduitBaseChargementEnum produitBaseChargement, ProduitBaseChargementFilterCompl filtreCompl, bool afficherProgressionChargement, out BusinessResult br)
        {
            // Result list; if the load throws, the exception leaves after the finally block has
            // stopped the progress bar.
            List<ProduitBase> retour;
            Wait wait = null;

            try
            {
                if (afficherProgressionChargement)
                {
                    // Example: 50 ids with ProduitInfos | ProduitImage | ProduitTarif gives 3
                    // modules, so the bar gets 50 × 3 = 150 steps.
                    int moduleALoader = DonnerNombreModulesACharger(produitBaseChargement);
                    // Must be set before ChargerListeProduitInternal runs, because
                    // ChargerProduitsAppelService derives its step sizes from it.
                    _maximumStep = listeId.Count * moduleALoader;
                    wait = new Wait();
                    wait.Start(default(WaitOptions), _maximumStep, "", "");
                }
                retour = ChargerListeProduitInternal(listeId, produitBaseChargement, filtreCompl, wait, out br);
            }
            finally
            {
                // Runs on success and on exception, so the progress bar never stays on screen
                // after the load.
                if (wait != null) wait.Stop();
            }

            return retour;
        }

        /// <summary>
        /// Charge les produits TPV.
        /// </summary>
        /// <param name="produitBaseChargement">Les infos à charger.</param>
        /// <param name="filtres">Filtre pour les ids en mode gestion commerciale.</param>
        /// <param name="filtreCompl">Filtre supplémentaire.</param>
        /// <param name="afficherProgressionChargement">Affichage du chargement ?</param>
        /// <returns>Les ids/produits triés par CodeProduit.</returns>
        public BusinessResult<List<ProduitBase>> ChargerListeProduitTPV(ProduitBaseChargementEnum produitBaseChargement, ProduitBaseChargementFilter filtres, ProduitBaseChargementFilterCompl filtreCompl, bool afficherProgressionChargement, int nombreProduit)
        {
            BusinessResult<List<ProduitBase>> br = new BusinessResult<List<ProduitBase>>();
            // Starts with an empty list so callers get a non-null Value even when the id query
            // fails or finds nothing.
            br.Value = new List<ProduitBase>();

            Wait wait = null;

            try
            {
                // Initialisation de la barre de progression.
                if (afficherProgressionChargement)
                {
                    // The ids are not known yet when the bar starts, so the step count uses
                    // TPVCst.NB_MAX_PRODUITS_CATALOGUE as the product count instead of the real
                    // number of ids.
                    int moduleALoader = DonnerNombreModulesACharger(produitBaseChargement);
                    _maximumStep = TPVCst.NB_MAX_PRODUITS_CATALOGUE * moduleALoader;
                    wait = new Wait();
                    wait.Start(default(WaitOptions), _maximumStep, "", "");
                }

                // Récupération des ids des produits liés aux articles.
                BusinessResult<List<Guid>> listeIdResult = ServiceProviderHelper<IProduitBaseService>.Instance.ChargerListeIdProduitTPV(filtres, nombreProduit);
                // Merging before the test below means an error from the id query stops the product
                // load and is reported in br.
                br.Merge(listeIdResult);

                // No ids, or an error, leaves Value as the empty list set above.
                if (br.IsSuccess
                    && !EnumerableHelper.IsNullOrEmpty(listeIdResult.Value))
                {
                    // Chargement des produits/ids.
                    BusinessResult br2;
                    // Products come back sorted by Code; br2 is merged so load errors are added to
                    // any messages from the id query.
                    br.Value = ChargerListeProduitInternal(listeIdResult.Value, produitBaseChargement, filtreCompl, wait, out br2);
                    br.Merge(br2);
                }
            }
            finally
            {
                // Arrêt de la barre de progression.
                if (wait != null)
                {
                    wait.Stop();
                }
            }
            return br;
        }

        /// <summary>
        /// Charge les produits.
        /// </summary>
        /// <param name="listeIdOri">Ids des produits a charger.</param>
        /// <param name="produitBaseChargement">Les infos à charger.</param>
        /// <param name="wait">Barre de progression.</param>
        /// <param name="br">Retourner du chargement.</param>
        /// <returns>Les produits chargés, triés par code.</returns>
        private List<ProduitBase> ChargerListeProduitInternal(List<Guid> listeIdOri, ProduitBaseChargementEnum produitBaseChargement, ProduitBaseChargementFilterCompl filtreCompl, Wait wait, out BusinessResult br)
        {
            // Stays a success if every id is found complete in the cache, since no service call
            // then replaces it.
            br = new BusinessResult();
            // Works on a copy because ids found in the cache are removed below, and the caller's
            // list must not change.
            List<Guid> listeId = new List<Guid>();
            listeId.AddRange(listeIdOri);

            List<ProduitBase> listeProduitsBase = new List<ProduitBase>();
            List<ProduitBase> produitsEnCache = new List<ProduitBase>();
            List<Guid> idManquants = new List<Guid>();
            Dictionary<Guid, ProduitBaseChargementEnum> infosManquantsParProduit = new Dictionary<Guid, ProduitBaseChargementEnum>();

            // Je passe dans tous les produits
            for (int i = listeId.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so that RemoveAt(i) only shifts entries that have
                // already been visited.
                Guid produitId = listeId[i];
                ProduitBase produitEnCache = null;

                // Si le produit est dans le cache, je vérifie les éléments demandés si présents
                if (Cache.TryGetByTechnicalKey(produitId, out produitEnCache))
                {
                    // A cached product that lacks nothing goes straight to the result; one with
                    // gaps is queued with its own missing flags.
                    ProduitBaseChargementEnum infosComplementairesManquantes = DonnerInfosManquantes(produitEnCache, produitBaseChargement, filtreCompl);

                    // Si il manque des infos, je les ajoute dans la liste des produits en cache à recharger
                    if (infosComplementairesManquantes > ProduitBaseChargementEnum.None)
                    {
                        // A duplicate id in the input that is cached but incomplete makes
                        // Dictionary.Add throw ArgumentException on its second occurrence.
                        idManquants.Add(produitId);
                        infosManquantsParProduit.Add(produitId, infosComplementairesManquantes);
                    }
                    else
                        produitsEnCache.Add(Cache.GetByTechnicalKey(produitId));

                    // Every cached id leaves listeId, so after the loop it holds only ids absent
                    // from the cache.
                    listeId.RemoveAt(i);
                }
            }

            // Je Charge les produits dont l'identification n'a pas été chargée
            if (listeId.Count > 0)
            {
                // Uncached ids get a full load with the caller's flags; this result replaces the
                // initial br.
                listeProduitsBase = ChargerProduitsAppelService(listeId, produitBaseChargement, false, filtreCompl, wait, out br);

                if (br.IsSuccess && listeProduitsBase != null && listeProduitsBase.Count > 0)
                    AjouterElements(listeProduitsBase);
            }

            // Je Charge les produits qui n'ont pas été bien chargé au premier passage
            if (br.IsSuccess && idManquants.Count > 0)
            {
                // The missing flags of all queued products are combined, so one service call
                // serves all of them. For example, product A missing ProduitImage and product B
                // missing ProduitTarif are both reloaded with ProduitImage | ProduitTarif.
                ProduitBaseChargementEnum nouveauChargement = RenvoyerInfosACharger(infosManquantsParProduit);
                // The bar is rewound so the completion pass counts from the start again; the total
                // is topped up at the end.
                if (wait != null)
                    wait.Position = 0;
                BusinessResult br2;
                // Completion mode: the service's data is merged into the cached instances, and
                // those instances are returned.
                List<ProduitBase> produits = ChargerProduitsAppelService(idManquants, nouveauChargement, true, filtreCompl, wait, out br2);
                br.Merge(br2);

                // Ajout des infos manquantes
                if (br.IsSuccess && produits != null && produits.Count > 0)
                    listeProduitsBase.AddRange(produits);
            }

            // J'ajoute les produits déjà complets du cache
            if (produitsEnCache.Count > 0)
                listeProduitsBase.AddRange(produitsEnCache);

            // Advances the bar by whatever remains, so it reaches MaximumStep even when the
            // rounded step sizes did not add up exactly.
            if (wait != null)
                wait.Progress(wait.MaximumStep - wait.Position);

            // Je retourne tous les produits
            return listeProduitsBase.OrderBy(c => c.Code).ToList();
        }

        /// <summary>
        /// Appel le service pour charger le produit
        /// </summary>
        /// <param name="produitId">id du produit</param>
        /// <param name="infosACharger">Infos à charger concernant le produit</param>
        /// <param name="presentEnCache">Indique si ce produit est présent en cache</param>
        /// <returns>le produitBase</returns>
        private ProduitBase ChargerAppelService(Guid produitId, ProduitBaseChargementEnum infosACharger, ProduitBaseChargementFilterCompl filtreCompl, bool presentEnCache, out BusinessResult br)
        {
            // Wraps the list loader for one id without a progress bar; the service must return at
            // least one product, since First() throws InvalidOperationException on an empty list.
            return ChargerProduitsAppelService(new List<Guid>() { produitId }, infosACharger, presentEnCache, filtreCompl, null, out br).First();
        }

        /// <summary>
        /// Renvoi sla liste des produits demandés
        /// </summary>
        /// <param name="listeId">Liste des id des produits à rechercher</param>
        /// <param name="infosACharger">Infos à charger concernant le produit</param>
        /// <param name="presentEnCache">Indique si ce produit est présent en cache</param>
        /// <returns>le produitBase</returns>
        private List<ProduitBase> ChargerProduitsAppelService(List<Guid> listeId, ProduitBaseChargementEnum infosACharger, bool presentEnCache, ProduitBaseChargementFilterCompl filtreCompl, Wait wait, out BusinessResult br)
        {
            br = new BusinessResult();

            // Number of progress modules for these flags. It can differ from the count used to
            // size _maximumStep, for example in the completion pass, where the flags are the union
            // of missing parts.
            int nbOpe = DonnerNombreModulesACharger(infosACharger);
            int partProduit = 0;
            int partOperation = 0;
            if (wait != null)
            {
                // Share of the bar for one module across all products. Example: _maximumStep 150
                // and 3 modules give 50; a fractional quotient is rounded with RoundKind.ForceUp
                // to zero decimals.
                partProduit = Convert.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ForceUp, (double)_maximumStep / (double)nbOpe, 0));
                // Share for one product within one module. Example: 50 per module over 50 ids
                // gives 1 step per product.
                partOperation = Convert.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ForceUp, (double)partProduit / (double)listeId.Count, 0));
            }

            List<ProduitBase> produitBaseLst = new List<ProduitBase>();

            // Full-load mode: the service builds new objects, and the core module advances the bar
            // once by its whole share.
            if (!presentEnCache)
            {
                // Important : Cette partie est effectuée en premier pour du sens
                produitBaseLst = ServiceProviderHelper<IProduitBaseService>.Instance.ChargerListeProduitBaseParId(listeId, infosACharger, filtreCompl, out br);
                if (wait != null)
                    wait.Progress(partProduit);
            }

            // Si les éléments sont clientés, je les remet dans ma liste de produits à renvoyer
            else if ((infosACharger & ProduitBaseChargementEnum.ProduitIdentification) == ProduitBaseChargementEnum.ProduitIdentification ||
                    (infosACharger & ProduitBaseChargementEnum.ProduitCaracteristique) == ProduitBaseChargementEnum.ProduitCaracteristique ||
                    (infosACharger & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos ||
                    (infosACharger & ProduitBaseChargementEnum.ProduitPublication) == ProduitBaseChargementEnum.ProduitPublication ||
                    (infosACharger & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock ||
                    (infosACharger & ProduitBaseChargementEnum.Lot) == ProduitBaseChargementEnum.Lot ||
                    (infosACharger & ProduitBaseChargementEnum.ProduitParamStockEtLot) == ProduitBaseChargementEnum.ProduitParamStockEtLot)
            {
                // Completion mode with at least one core flag requested: fresh data is copied onto
                // the cached instance, and that instance, not the fresh object, goes into the
                // result, so the steps below also modify the cache.
                List<ProduitBase> produitsAChager = ServiceProviderHelper<IProduitBaseService>.Instance.ChargerListeProduitBaseParId(listeId, infosACharger, filtreCompl, out br);
                foreach (ProduitBase produit in produitsAChager)
                {
                    ProduitBase produitEnCache = Cache.GetByTechnicalKey(produit.Id);
                    CompleterProduitBase(produitEnCache, produit, infosACharger);
                    produitBaseLst.Add(produitEnCache);

                    if (wait != null)
                        wait.Progress(partOperation);
                }
            }
            else
            {
                // Completion mode with no core flag: the cached instances are used as they are,
                // and only the module blocks below fetch data.
                foreach (Guid produitId in listeId)
                    produitBaseLst.Add(Cache.GetByTechnicalKey(produitId));
            }


            // The extra modules run only when the core step succeeded and produced products; each
            // block below assigns directly onto the objects in produitBaseLst.
            if (br.IsSuccess && produitBaseLst != null && produitBaseLst.Count > 0)
            {
                // Chargement des images
                if ((infosACharger & ProduitBaseChargementEnum.ProduitImage) == ProduitBaseChargementEnum.ProduitImage)
                {
                    // One batched image call for all ids; its error, if any, is merged and stops
                    // the assignment.
                    BusinessResult brImg;
                    List<ProduitImage> produitImageLst = ArticleInteropServiceProxy.Instance.ChargerListeProduitImage(listeId, out brImg);
                    br.Merge(brImg);

                    if (br.IsSuccess)
                    {
                        foreach (ProduitBase produit in produitBaseLst)
                        {
                            // Assignation des images aux produits
                            produit.ProduitImage = new ProduitImage();

                            // Each product gets a new empty ProduitImage before the lookup, so
                            // after a successful load ProduitImage is never null and
                            // DonnerInfosManquantes will not request it again; a match by
                            // ProduitId then replaces the empty one.
                            ProduitImage produitImage = produitImageLst.FirstOrDefault(prod => prod.ProduitId.Equals(produit.Id));

                            if (produitImage != null)
                            {
                                produit.ProduitImage = produitImage;
                            }

                            if (wait != null)
                                wait.Progress(partOperation);
                        }
                    }
                }

                // Chargement des tarif
                if (br.IsSuccess && (infosACharger & ProduitBaseChargementEnum.ProduitTarif) == ProduitBaseChargementEnum.ProduitTarif)
                {
                    // Uses the same "" default as DonnerInfosManquantes, so the category recorded
                    // here matches the one checked there.
                    string categTarifaire = filtreCompl != null ? filtreCompl.CategTarifaire : "";
                    BusinessResult brProdTarifs;
                    // Prices come back grouped by product id for the given category.
                    Dictionary<Guid, List<ProduitTarif>> produitTarifs = ArticleInteropServiceProxy.Instance.ChargerListeProduitsProduitTarif(listeId, categTarifaire, out brProdTarifs);
                    br.Merge(brProdTarifs);

                    if (br.IsSuccess)
                    {
                        foreach (ProduitBase produit in produitBaseLst)
                        {
                            // Init de la liste des tarifs
                            if (produit.ListeProduitTarifNullable == null)
                                produit.ListeProduitTarifNullable = new List<ProduitTarif>();

                            // Products with no prices in the result keep an empty, non-null list,
                            // so they count as loaded; existing prices are merged, not replaced.
                            if (produitTarifs.ContainsKey(produit.Id))
                                MajProduitTarifs(produit, produitTarifs[produit.Id]);

                            // Conserve le dictonnaire des tarifs en mémoire pour un produit pour faciliter le rechargement des infos.
                            if (_dicProdTarifCateg.ContainsKey(produit.Id))
                                _dicProdTarifCateg[produit.Id].Add(categTarifaire);
                            else
                                _dicProdTarifCateg.Add(produit.Id, new List<string>() { categTarifaire });

                            // The category is recorded even when the product got no prices, so the
                            // same category is not requested again for that product.
                            if (wait != null)
                                wait.Progress(partOperation);
                        }
                    }
                }

                // Chargement de la description
                if (br.IsSuccess && (infosACharger & ProduitBaseChargementEnum.ProduitDescription) == ProduitBaseChargementEnum.ProduitDescription)
                {
                    // One service call per product rather than one batch, so a list of N products
                    // makes N description calls.
                    foreach (ProduitBase produit in produitBaseLst)
                    {
                        BusinessResult brProdDescription;
                        produit.ListeProduitDescriptionNullable = ArticleInteropServiceProxy.Instance.ChargerDescriptionsProduit(produit.Id, out brProdDescription);

                        // An empty list replaces null only on success, so a product with no
                        // descriptions counts as loaded, while a failed load leaves null and is
                        // retried next time.
                        if (brProdDescription.IsSuccess && produit.ListeProduitDescriptionNullable == null)
                            produit.ListeProduitDescriptionNullable = new List<ProduitDescription>();

                        // Errors are merged without leaving the loop, so remaining products are
                        // still queried; the later modules then see br as failed and are skipped.
                        br.Merge(brProdDescription);

                        if (wait != null)
                            wait.Progress(partOperation);
                    }
                }

                // Chargement des comptables
                if (br.IsSuccess && (infosACharger & ProduitBaseChargementEnum.ProduitInfosComptables) == ProduitBaseChargementEnum.ProduitInfosComptables)
                {
                    // This result replaces br instead of being merged; the block is only entered
                    // when br was a success.
                    Dictionary<Guid, List<ProduitInfosComptables>> produitInfosComptables = ArticleInteropServiceProxy.Instance.ChargerListeProduitInfosComptables(listeId, out br);

                    if (produitInfosComptables != null)
                    {
                        foreach (ProduitBase produit in produitBaseLst)
                        {
                            // Init de la liste des infos comptables
                            if (produit.ListeProduitInfosComptablesNullable == null)
                                produit.ListeProduitInfosComptablesNullable = new List<ProduitInfosComptables>();

                            if (produitInfosComptables.ContainsKey(produit.Id))
                                produit.ListeProduitInfosComptablesNullable.AddRange(produitInfosComptables[produit.Id]);

                            if (wait != null)
                                wait.Progress(partOperation);
                        }
                    }
                }

                // Chargement des zones libres
                if ((infosACharger & ProduitBaseChargementEnum.ProduitZonesLibres) == ProduitBaseChargementEnum.ProduitZonesLibres ||
                    (infosACharger & ProduitBaseChargementEnum.ProduitComplementIterop) == ProduitBaseChargementEnum.ProduitComplementIterop)
                {
                    // One batched article call serves both the zones libres and the interop
                    // complement. This block's condition does not test br.IsSuccess, so the call
                    // is made even after an earlier module failed, and the assignments below are
                    // then skipped.
                    BusinessResult brProdInterop;
                    List<Article> articles = ArticleInteropServiceProxy.Instance.ChargerListeArticleParId(listeId, out brProdInterop);
                    br.Merge(brProdInterop);

                    if (br.IsSuccess)
                    {
                        foreach (ProduitBase produit in produitBaseLst)
                        {
                            // Init des zones libres
                            Article article = articles.FirstOrDefault(prod => prod.ProduitId.Equals(produit.Id));

                            // A product with no matching article keeps its previous values, which
                            // for a fresh load means null, so the part will be requested again
                            // next time.
                            if (article != null)
                            {
                                // A new ProduitZonesLibres replaces any previous one, with every
                                // field copied from the article.
                                if ((infosACharger & ProduitBaseChargementEnum.ProduitZonesLibres) == ProduitBaseChargementEnum.ProduitZonesLibres)
                                {
                                    produit.ProduitZonesLibres = new ProduitZonesLibres();
                                    produit.ProduitZonesLibres.ZlList1 = article.ZlList1;
                                    produit.ProduitZonesLibres.ZlList2 = article.ZlList2;
                                    produit.ProduitZonesLibres.ZlList3 = article.ZlList3;
                                    produit.ProduitZonesLibres.ZlList4 = article.ZlList4;
                                    produit.ProduitZonesLibres.ZlAlpha1 = article.ZlAlpha1;
                                    produit.ProduitZonesLibres.ZlAlpha2 = article.ZlAlpha2;
                                    produit.ProduitZonesLibres.ZlAlpha3 = article.ZlAlpha3;
                                    produit.ProduitZonesLibres.ZlAlpha4 = article.ZlAlpha4;
                                    produit.ProduitZonesLibres.ZlNum1 = article.ZlNum1;
                                    produit.ProduitZonesLibres.ZlNum2 = article.ZlNum2;
                                    produit.ProduitZonesLibres.ZlNum3 = article.ZlNum3;
                                    produit.ProduitZonesLibres.ZlNum4 = article.ZlNum4;

                                    // Date zones arrive as strings and are parsed with the current
                                    // culture; an empty string leaves the date unset, and a string
                                    // that is not a date makes Convert.ToDateTime throw
                                    // FormatException.
                                    if (!String.IsNullOrEmpty(article.ZlDate1))
                                        produit.ProduitZonesLibres.ZlDate1 = Convert.ToDateTime(article.ZlDate1, System.Globalization.CultureInfo.CurrentCulture);

                                    if (!String.IsNullOrEmpty(article.ZlDate2))
                                        produit.ProduitZonesLibres.ZlDate2 = Convert.ToDateTime(article.ZlDate2, System.Globalization.CultureInfo.CurrentCulture);
                                }

                                // Chargement des infos complémentaires de l'interop
                                if ((infosACharger & ProduitBaseChargementEnum.ProduitComplementIterop) == ProduitBaseChargementEnum.ProduitComplementIterop)
                                {
                                    // A new object replaces any previous complement, with each
                                    // field copied from the article.
                                    produit.ProduitComplementeInterop = new ProduitComplementInterop();
                                    produit.ProduitComplementeInterop.PoidsNet = article.PoidsNet;
                                    produit.ProduitComplementeInterop.NomenclatureUE = article.NomencUE;
                                    produit.ProduitComplementeInterop.LibLong = article.LibLong;
                                    produit.ProduitComplementeInterop.GTIN = article.GTIN;
                                    produit.ProduitComplementeInterop.PoidsNetDynamique = article.PoidsNetDynamique;
                                    produit.ProduitComplementeInterop.TareDynamique = article.TareDynamique;
                                    produit.ProduitComplementeInterop.VolumeDynamique = article.VolumeDynamique;
                                    produit.ProduitComplementeInterop.SeuilAlerte = article.SeuilAlerte;
                                    produit.ProduitComplementeInterop.SiteWeb = article.SiteWeb;
                                }
                            }

                            if (wait != null)
                                wait.Progress(partOperation);
                        }
                    }
                }
            }

            // In completion mode these are the cached instances themselves, now carrying the new
            // parts.
            return produitBaseLst;
        }

        /// <summary>
        /// Rajoute tous les éléments renseignés dans infosAAjouter dans produitACompleter
        /// </summary>
        /// <param name="produitACompleter"></param>
        /// <param name="produitAAjouter"></param>
        /// <param name="infosAAjouter"></param>
        private static void CompleterProduitBase(ProduitBase produitACompleter, ProduitBase produitAAjouter, ProduitBaseChargementEnum infosAAjouter)
        {
            // Each requested part is copied by reference, so both products then share the same
            // part objects; tarifs are the only part merged rather than replaced.
            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos)
                produitACompleter.ProduitInfos = produitAAjouter.ProduitInfos;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitIdentification) == ProduitBaseChargementEnum.ProduitIdentification)
                produitACompleter.ProduitIdentification = produitAAjouter.ProduitIdentification;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitCaracteristique) == ProduitBaseChargementEnum.ProduitCaracteristique)
                produitACompleter.ProduitCaracteristique = produitAAjouter.ProduitCaracteristique;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitImage) == ProduitBaseChargementEnum.ProduitImage)
                produitACompleter.ProduitImage = produitAAjouter.ProduitImage;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitDescription) == ProduitBaseChargementEnum.ProduitDescription)
                produitACompleter.ListeProduitDescriptionNullable = produitAAjouter.ListeProduitDescriptionNullable;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitTarif) == ProduitBaseChargementEnum.ProduitTarif)
                MajProduitTarifs(produitACompleter, produitAAjouter.ListeProduitTarifNullable);

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitInfosComptables) == ProduitBaseChargementEnum.ProduitInfosComptables)
                produitACompleter.ListeProduitInfosComptablesNullable = produitAAjouter.ListeProduitInfosComptablesNullable;

            if ((infosAAjouter & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock)
                produitACompleter.ListeStockNullable = produitAAjouter.ListeStockNullable;

            if ((infosAAjouter & ProduitBaseChargementEnum.Lot) == ProduitBaseChargementEnum.Lot)
                produitACompleter.ListeLotNullable = produitAAjouter.ListeLotNullable;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitPublication) == ProduitBaseChargementEnum.ProduitPublication)
                produitACompleter.ProduitPublication = produitAAjouter.ProduitPublication;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitZonesLibres) == ProduitBaseChargementEnum.ProduitZonesLibres)
                produitACompleter.ProduitZonesLibres = produitAAjouter.ProduitZonesLibres;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitComplementIterop) == ProduitBaseChargementEnum.ProduitComplementIterop)
                produitACompleter.ProduitComplementeInterop = produitAAjouter.ProduitComplementeInterop;

            if ((infosAAjouter & ProduitBaseChargementEnum.ProduitParamStockEtLot) == ProduitBaseChargementEnum.ProduitParamStockEtLot)
                produitACompleter.ProduitParamStockEtLot = produitAAjouter.ProduitParamStockEtLot;
        }

        /// <summary>
        /// Retourne les infos à charger selon le dictionnaire
        /// </summary>
        /// <param name="dicInfos">Dictionnaire des infos à charger par produit</param>
        /// <returns></returns>
        private static ProduitBaseChargementEnum RenvoyerInfosACharger(Dictionary<Guid, ProduitBaseChargementEnum> dicInfos)
        {
            // Combines every product's missing flags into one value; an empty dictionary gives
            // None.
            ProduitBaseChargementEnum infos = ProduitBaseChargementEnum.None;
            foreach (ProduitBaseChargementEnum valeurDic in dicInfos.Values.AsEnumerable().ToList())
                infos |= valeurDic;

            return infos;
        }

        /// <summary>
        /// Retourne les infos demandées qui manquent dans le produitBase passé en paramètre
        /// </summary>
        /// <param name="produitBase"></param>
        /// <param name="infosACharger"></param>
        private ProduitBaseChargementEnum DonnerInfosManquantes(ProduitBase produitBase, ProduitBaseChargementEnum infosACharger, ProduitBaseChargementFilterCompl filtreCompl)
        {
            // A part counts as present whenever it is not null, so an empty list is treated as
            // already loaded.
            ProduitBaseChargementEnum infosManquantes = ProduitBaseChargementEnum.None;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos && produitBase.ProduitInfos == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitInfos;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitIdentification) == ProduitBaseChargementEnum.ProduitIdentification && produitBase.ProduitIdentification == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitIdentification;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitCaracteristique) == ProduitBaseChargementEnum.ProduitCaracteristique && produitBase.ProduitCaracteristique == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitCaracteristique;

            if ((infosACharger & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock && produitBase.ListeStockNullable == null)
                infosManquantes |= ProduitBaseChargementEnum.Stock;

            if ((infosACharger & ProduitBaseChargementEnum.Lot) == ProduitBaseChargementEnum.Lot && produitBase.ListeLotNullable == null)
                infosManquantes |= ProduitBaseChargementEnum.Lot;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitPublication) == ProduitBaseChargementEnum.ProduitPublication && produitBase.ProduitPublication == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitPublication;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitImage) == ProduitBaseChargementEnum.ProduitImage && produitBase.ProduitImage == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitImage;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitDescription) == ProduitBaseChargementEnum.ProduitDescription && produitBase.ListeProduitDescriptionNullable == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitDescription;

            // Recharger le tarif uniquement si la catégorie tarifaire du produit ne correspond pas à la categorie tarifaire en cours.            
            if ((infosACharger & ProduitBaseChargementEnum.ProduitTarif) == ProduitBaseChargementEnum.ProduitTarif)
            {
                // Tarif non présent, rechargement obligatoire
                if (produitBase.ListeProduitTarifNullable == null)
                    infosManquantes |= ProduitBaseChargementEnum.ProduitTarif;
                else // Vérification de la categ tarifaire.
                {
                    // The tarif list exists, but it is reloaded if the current category was never
                    // merged into it. Example: prices loaded for category "A", then a request for
                    // "B", reports ProduitTarif as missing, and the "B" prices are merged into the
                    // same list.
                    string categTarifaire = filtreCompl != null ? filtreCompl.CategTarifaire : "";
                    if (!_dicProdTarifCateg.ContainsKey(produitBase.Id) || !_dicProdTarifCateg[produitBase.Id].Contains(categTarifaire))
                        infosManquantes |= ProduitBaseChargementEnum.ProduitTarif;
                }
            }

            if ((infosACharger & ProduitBaseChargementEnum.ProduitInfosComptables) == ProduitBaseChargementEnum.ProduitInfosComptables && produitBase.ListeProduitInfosComptablesNullable == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitInfosComptables;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitZonesLibres) == ProduitBaseChargementEnum.ProduitZonesLibres && produitBase.ProduitZonesLibres == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitZonesLibres;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitComplementIterop) == ProduitBaseChargementEnum.ProduitComplementIterop && produitBase.ProduitComplementeInterop == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitComplementIterop;

            if ((infosACharger & ProduitBaseChargementEnum.ProduitParamStockEtLot) == ProduitBaseChargementEnum.ProduitParamStockEtLot && produitBase.ProduitParamStockEtLot == null)
                infosManquantes |= ProduitBaseChargementEnum.ProduitParamStockEtLot;

            return infosManquantes;
        }

        /// <summary>
        /// Calcule le nombre d'opération à effectuer dans la barre de progression pour le chargement des informations en fonction du 
        /// chargement des informations pour un produit.
        /// </summary>
        /// <param name="infosACharger">Chargement des informations pour un produit.</param>
        /// <returns>Nombre d'opération</returns>
        private static int DonnerNombreModulesACharger(ProduitBaseChargementEnum infosACharger)
        {
            // The core flags count as one module because a single service call loads them all;
            // each further module is one separate call. Example: ProduitInfos | Stock |
            // ProduitImage | ProduitTarif gives 1 + 1 + 1 = 3.
            int nbModuleACharger = 0;

            if ((infosACharger & ProduitBaseChargementEnum.LesModulesIdentification) == ProduitBaseChargementEnum.LesModulesIdentification
                || (infosACharger & ProduitBaseChargementEnum.Lot) == ProduitBaseChargementEnum.Lot
                || (infosACharger & ProduitBaseChargementEnum.ProduitCaracteristique) == ProduitBaseChargementEnum.ProduitCaracteristique
                || (infosACharger & ProduitBaseChargementEnum.ProduitIdentification) == ProduitBaseChargementEnum.ProduitIdentification
                || (infosACharger & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos
                || (infosACharger & ProduitBaseChargementEnum.ProduitPublication) == ProduitBaseChargementEnum.ProduitPublication
                || (infosACharger & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock
                || (infosACharger & ProduitBaseChargementEnum.ProduitParamStockEtLot) == ProduitBaseChargementEnum.ProduitParamStockEtLot)
            {
                nbModuleACharger++;
            }
            if ((infosACharger & ProduitBaseChargementEnum.ProduitImage) == ProduitBaseChargementEnum.ProduitImage)
            {
                nbModuleACharger++;
            }
            if ((infosACharger & ProduitBaseChargementEnum.ProduitDescription) == ProduitBaseChargementEnum.ProduitDescription)
            {
                nbModuleACharger++;
            }
            if ((infosACharger & ProduitBaseChargementEnum.ProduitInfosComptables) == ProduitBaseChargementEnum.ProduitInfosComptables)
            {
                nbModuleACharger++;
            }
            if ((infosACharger & ProduitBaseChargementEnum.ProduitTarif) == ProduitBaseChargementEnum.ProduitTarif)
            {
                nbModuleACharger++;
            }

            // Zones libres and the interop complement share one module because both come from the
            // same article call.
            if ((infosACharger & ProduitBaseChargementEnum.ProduitZonesLibres) == ProduitBaseChargementEnum.ProduitZonesLibres || (infosACharger & ProduitBaseChargementEnum.ProduitComplementIterop) == ProduitBaseChargementEnum.ProduitComplementIterop)
            {
                nbModuleACharger++;
            }

            return nbModuleACharger;
        }

        /// <summary>
        /// Maj la liste des tarifs du produit passé en paramètre par un autre liste de tarif.
        /// </summary>
        /// <param name="produit">produit</param>
        /// <param name="nouveauxTarifs">nouveaux tarifs</param>
        private static void MajProduitTarifs(ProduitBase produit, List<ProduitTarif> nouveauxTarifs)
        {
            // Init de la liste des tarifs
            if (produit.ListeProduitTarifNullable == null)
                produit.ListeProduitTarifNullable = new List<ProduitTarif>();
            // A null or empty list of new tarifs leaves only the initialised list in place.
            if (nouveauxTarifs != null && nouveauxTarifs.Count > 0)
            {
                foreach (ProduitTarif prodTarif in nouveauxTarifs)
                {
                    // Tarifs are matched by sales unit code. Example: an existing unit "U" with 2
                    // quantity tiers, merged with a new "U" holding 1 tier and a new unit "C",
                    // ends with "U" holding 3 tiers and "C" added by reference.
                    ProduitTarif tarifPresent = produit.ListeProduitTarifNullable.FirstOrDefault(l => l.UniteVente.Code == prodTarif.UniteVente.Code);
                    if (tarifPresent != null)
                    {
                        // Ajout des tarifs qtés
                        tarifPresent.ListeProduitCategTarifaireQte.AddRange(prodTarif.ListeProduitCategTarifaireQte);
                    }
                    else
                        produit.ListeProduitTarifNullable.Add(prodTarif);
                }
            }
        }

        /// <summary>
        /// Invalider les infos choisies pour tous les produits contenus dans le cache
        /// </summary>
        /// <param name="infosASupprimer"></param>
        public void InvaliderCache(ProduitBaseChargementEnum infosASupprimer)
        {
            // Products stay in the cache; only the chosen parts are cleared, so each is fetched
            // again on its next request.
            foreach (Guid key in this.Cache.TechnicalKeys)
                InvaliderElement(key, infosASupprimer);
        }

        /// <summary>
        /// Invalider les infos choisies pour le produit
        /// </summary>
        /// <param name="key"></param>
        /// <param name="infosASupprimer"></param>
        public void InvaliderElement(Guid key, ProduitBaseChargementEnum infosASupprimer)
        {
            // An id that is not in the cache is ignored.
            ProduitBase produitBase = null;

            if (Cache.TryGetByTechnicalKey(key
                , out produitBase))
            {
                // Setting a part to null is enough for DonnerInfosManquantes to report it on the
                // next request.
                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitInfos) == ProduitBaseChargementEnum.ProduitInfos)
                    produitBase.ProduitInfos = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitIdentification) == ProduitBaseChargementEnum.ProduitIdentification)
                    produitBase.ProduitIdentification = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitCaracteristique) == ProduitBaseChargementEnum.ProduitCaracteristique)
                    produitBase.ProduitCaracteristique = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitPublication) == ProduitBaseChargementEnum.ProduitPublication)
                    produitBase.ProduitPublication = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitImage) == ProduitBaseChargementEnum.ProduitImage)
                    produitBase.ProduitImage = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitDescription) == ProduitBaseChargementEnum.ProduitDescription)
                    produitBase.ListeProduitDescriptionNullable = null;

                // The price list is emptied and its loaded categories forgotten, so
                // DonnerInfosManquantes asks for the prices again.
                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitTarif) == ProduitBaseChargementEnum.ProduitTarif && produitBase.ListeProduitTarifNullable != null)
                {
                    // The same list instance is emptied rather than replaced, so anything holding
                    // a reference to it sees it empty. When the list is already null this block is
                    // skipped, and the null alone makes the tarifs count as missing.
                    produitBase.ListeProduitTarifNullable.Clear();
                    _dicProdTarifCateg.Remove(produitBase.Id);
                }

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitInfosComptables) == ProduitBaseChargementEnum.ProduitInfosComptables)
                    produitBase.ListeProduitInfosComptablesNullable = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.Stock) == ProduitBaseChargementEnum.Stock)
                    produitBase.ListeStockNullable = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.Lot) == ProduitBaseChargementEnum.Lot)
                    produitBase.ListeLotNullable = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitZonesLibres) == ProduitBaseChargementEnum.ProduitZonesLibres)
                    produitBase.ProduitZonesLibres = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitComplementIterop) == ProduitBaseChargementEnum.ProduitComplementIterop)
                    produitBase.ProduitComplementeInterop = null;

                if ((infosASupprimer & ProduitBaseChargementEnum.ProduitParamStockEtLot) == ProduitBaseChargementEnum.ProduitParamStockEtLot)
                    produitBase.ProduitParamStockEtLot = null;
            }
        }
        #endregion
    }
}
