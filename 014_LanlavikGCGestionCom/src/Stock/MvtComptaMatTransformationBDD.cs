namespace Lanlavik.GC.GestionCom.Stock
{
    #region " Dépendances "

    using System;
    using System.Collections.Generic;
    using Lanlavik.GC.ComptaMat.Declarations.DAL;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.Cuverie.Contrats;
    using GC.Common;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Declarations.Rules;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Parametre.DAL;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Dtos;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.Cuverie.SynchronisationERP;
    using Lanlavik.GC.Cuverie;
    using Lanlavik.GC.GestionCom.Entities.Enum;
    using Lanlavik.GC.GestionCom.Entities;
    using System.Linq;
    using Lanlavik.GC.GestionCom.Contrats;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.GC.GestionCom.Stock.Requetes;
    using Lanlavik.ServiceModel;
    using Lanlavik.GC.GestionCom.Produits.DAL;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.GC.ComptaMat.Declarations.Declaration;
    using Lanlavik.GC.ComptaMat.Declarations.Declaration.Document;
    using Produit = Lanlavik.GC.GestionCom.Produits.Produit;

    #endregion

    /// <summary>
    /// Loads the reference data a stock movement needs into a FournisseurAncetreMvtBase. Each
    /// loader adds into the provider's dictionaries with Add, so calling a loader twice on the same
    /// provider with overlapping identifiers throws on the duplicate key.
    /// </summary>
    public class MvtComptaMatTransformationBDD
    {
        #region " ~Privés "

        #region " services "

        /// <summary>
        /// Created on first use by the CampagneService property, so instances that never check
        /// campaigns never build one.
        /// </summary>
        private CampagneService _campagneService;
        #endregion

        #endregion

        public CampagneService CampagneService
        {
            get
            {
                // Lazy creation without locking: two threads reading the property at once on the
                // same instance can each build their own CampagneService.
                if (_campagneService == null)
                {
                    _campagneService = new CampagneService();
                }

                return _campagneService;
            }
        }

        /// <summary>
        /// When true, CompleterDonneesComptaMat skips the campaign lookup entirely, so no campaign
        /// is attached to the excise info and no missing or closed campaign error is raised.
        /// </summary>
        private bool _ignorerControlesCampagne;

        public bool IgnorerControlesCampagne
        {
            get { return _ignorerControlesCampagne; }
            set { _ignorerControlesCampagne = value; }
        }

        #region " Méthodes privées "

        #region " Méthodes static "

        #region " AlimenterFournisseurDonnees "
        /// <summary>
        /// Charge les conditionments dans les dictionnaires, s'il existe des produits qui ont un conditionnement,
        /// sinon rien.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données dont on va renseigner les informations
        /// relative aux conditionnements.</param>
        /// <param name="listCondiId">La liste des identifiants techniques des conditionnements à charger.</param>
        /// <returns>Le résultat</returns>
        private static BusinessResult AlimenterFournisseurDonneesCondi(FournisseurAncetreMvtBase fournisseurDonnees, List<Guid> listCondiId)
        {
            // Stays successful unless the DAL call records an error in it, since the DAL reports
            // into this result instead of returning one.
            BusinessResult result = new BusinessResult();

            // si on a demandé à charger des conditionnements on le fait
            if (listCondiId != null)
            {
                // On regarde qu'il n'y est pas déjà les conditionnements des produits
                foreach (Produit leProduit in fournisseurDonnees.DicoProduit.Values)
                {
                    // si on a un conditionnement on l'ajoute à la liste des conditionnements à charger s'il n'y 
                    // est pas déjà
                    if (leProduit.CondiProduitId.HasValue)
                    {
                        // The caller's list is changed in place: product packaging identifiers are
                        // appended to it, so it comes back longer than it went in.
                        if (!listCondiId.Contains(leProduit.CondiProduitId.Value))
                        {
                            // Duplicates are skipped so each packaging is loaded once; a duplicate
                            // already in the caller's list would still reach the DAL and could
                            // fail the later dictionary Add.
                            listCondiId.Add(leProduit.CondiProduitId.Value);
                        }
                    }
                }

				// on charge tout les conditionnements en base
                foreach (Conditionnement condi in ProduitDAL.ChargerListeConditionnement(listCondiId, result))
                {
                    // on ajoute le conditionnement au dictionnaire
                    fournisseurDonnees.DicoConditionnement.Add(condi.Id, condi);
                }
            }

            // A null listCondiId loads nothing, not even the packaging of the products; an empty
            // list still loads the products' packaging.
            return result;
        }

        /// <summary>
        /// Charge les capsules dans les dictionnaires, s'il existe des produits qui ont une capsule,
        /// sinon rien.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données dont on va renseigner les informations
        /// relative aux conditionnements.</param>
        /// <param name="listCapsuId">La liste des identifiants techniques des capsules à charger.</param>
        /// <returns>Le résultat</returns>
        private static BusinessResult AlimenterFournisseurDonneesCapsule(FournisseurAncetreMvtBase fournisseurDonnees, List<Guid> listCapsuId)
        {
            // Same pattern as packaging: nothing is loaded when the caller passes null, and the
            // caller's list is extended in place.
            BusinessResult result = new BusinessResult();

            // si on a demandé à charger des capsules on le fait
            if (listCapsuId != null)
            {
                // On regarde dans les produits reçu s'il y a des capsules
                foreach (Produit leProduit in fournisseurDonnees.DicoProduit.Values)
                {
                    // si on a une capsule on l'ajoute à la liste des capsules à charger s'il n'y
                    // est pas déjà
                    if (string.Equals(leProduit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                    {
                        // Here the product itself is the capsule, so its own Id is added, not a
                        // reference held by the product.
                        if (listCapsuId.IndexOf(leProduit.Id) == -1)
                        {
                            listCapsuId.Add(leProduit.Id);
                        }
                    }
                }

                // on charge tout les capsules en base
                foreach (Capsule capsule in ProduitDAL.ChargerListeCapsule(listCapsuId, result))
                {
                    // on ajoute la capsule au dictionnaire avec à la clé son identifiant technique
                    fournisseurDonnees.DicoCapsule.Add(capsule.Id, capsule);
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les emballages dans les dictionnaires, s'il existe des produits qui ont un emballage,
        /// sinon rien.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données dont on va renseigner les informations
        /// relative aux emballages.</param>
        /// <returns>Le résultat</returns>
        private static BusinessResult AlimenterFournisseurDonneesEmballages(FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Unlike packaging and capsules, the identifiers come only from the products, so this
            // always looks at them and needs no list from the caller.
            BusinessResult result = new BusinessResult();

            // On regarde dans les produits reçus ceux qui sont en unité de stock colis et qui sont conditionnés,
            // pour ceux-ci on a besoin de connaître leur emballage pour calculer le poids net. Si on trouve un 
            // emballage, on le charge.
            List<Guid> listEmballageId = null;
            // Products must already be in DicoProduit, so this runs after
            // ChargerListesInfoProduit.
            foreach (Produit leProduit in fournisseurDonnees.DicoProduit.Values)
            {
                // Only products stocked by the parcel unit with a non-empty packaging id count;
                // the type test ignores case, so "colis" and "COLIS" both match.
                if (!String.IsNullOrEmpty(leProduit.UniteStockId)
                    && String.Equals(leProduit.UniteStockId, StockCst.UniteStockCode.Colis, StringComparison.OrdinalIgnoreCase)
                    && !GuidHelper.IsNullOrEmpty(leProduit.EmballageId))
                {
                    // S'il n'y a pas encore de liste on en instancie une
                    if (listEmballageId == null)
                    {
                        // Left null until a match is found, so the check below can skip the
                        // database call when no product qualifies.
                        listEmballageId = new List<Guid>();
                    }

                    // on ajoute le Guid s'il n'y pas déjà trouvé
                    if (listEmballageId.IndexOf(leProduit.EmballageId.Value) == -1)
                    {
                        // A packaging shared by several products is added once, which keeps the
                        // dictionary Add below from meeting the same key twice.
                        listEmballageId.Add(leProduit.EmballageId.Value);
                    }
                }
            }

            // si on a pas trouvé d'emballage parmis les produits inutile
            // de faire un accès à la BDD pour charger des emballages inexistants
            if (listEmballageId != null && listEmballageId.Count > 0)
            {
                // on charge tout les emballages en base
                foreach (Emballage emballage in ProduitDAL.ChargerListeEmballage(listEmballageId, result))
                {
                    // on ajoute l'emballage au dictionnaire avec à la clé son identifiant technique
                    fournisseurDonnees.DicoEmballage.Add(emballage.Id, emballage);
                }
            }

            // Empty result when no product qualified; the DAL is never called in that case.
            return result;
        }

        /// <summary>
        /// Charge les dépots dans le dictionnaire si un des dépots n'est pas déjà connu,
        /// sinon rien.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données dont on va renseigner les informations
        /// relative aux dépots.</param>
        /// <param name="listDepotId">Une liste complémentaire de dépots à charger</param>
        /// <returns>Le résultat</returns>
        private static BusinessResult AlimenterFournisseurDonneesDepots(FournisseurAncetreMvtBase fournisseurDonnees,
            List<Guid> listDepotId, List<DepotSociete> listDepotIdSocieteId)
        {
            // Merges two sources of depot ids: the plain list and the depots of the depot/company
            // pairs.
            BusinessResult result = new BusinessResult();

            // La liste qui contient tous les identifiants techniques des dépots que l'on veut charger
            List<Guid> listTotTotalDepotId = new List<Guid>();

            // Si la liste des dépot n'est pas null et vide on l'ajoute aux dépots que l'on veut charger
            if (listDepotId != null)
            {
                // The plain list is copied without removing duplicates; only the pair depots are
                // checked against what is already present.
                listTotTotalDepotId.AddRange(listDepotId);
            }

            // Si la liste des dépots n'est pas null et vide, on recupère tous les identifiants techniques des
            // dépots qui sont présent pour chaque element de type DepotSociete
            if (listDepotIdSocieteId != null)
            {
                // Pour chaque element de la liste
                foreach (DepotSociete monDepotSociete in listDepotIdSocieteId)
                {
                    // Si l'identifiant technique du dépot est pas dans la liste des dépot 
                    // a charger, on l'ajoute.
                    if (listTotTotalDepotId.IndexOf(monDepotSociete.DepotId) == -1)
                    {
                        // For example, listDepotId {A} with pairs (A,S1),(B,S2) gives {A, B}.
                        listTotTotalDepotId.Add(monDepotSociete.DepotId);
                    }
                }
            }

            // on charge tout les dépots en base
            foreach (Depot depot in DepotDAL.ChargerListeDepot(listTotTotalDepotId, result))
            {
                // on ajoute le dépot au dictionnaire avec à la clé son identifiant technique
                fournisseurDonnees.DicoDepot.Add(depot.Id, depot);
            }

            // The DAL is called even when both inputs are null or empty, with an empty id list.
            return result;
        }

        /// <summary>
        /// Charge les produits additionnels dans les dictionnaires, s'il existe des produits ayant le bon type,
        /// sinon rien.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données dont on va renseigner les informations
        /// relative aux produits additionnels.</param>
        /// <returns>Le résultat</returns>    
        private static BusinessResult AlimenterFournisseurDonneesProduitsAdditionnels(FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Additional products are loaded one at a time through the shared service, one call
            // per id.
            BusinessResult result = new BusinessResult();
            
            // Guards a null dictionary; the other loaders read DicoProduit without this check.
            if (fournisseurDonnees.DicoProduit != null)
            {
                // on recupere la liste des ID des produits qui sont des produits additionels
                var _liste_id = new List<Guid>();
                foreach (Produit leProduit in fournisseurDonnees.DicoProduit.Values)
                {
                    if (string.Equals(leProduit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.OrdinalIgnoreCase))
                    {
                        // Duplicate ids are dropped so the same additional product is not fetched
                        // and added twice.
                        if (!_liste_id.Contains(leProduit.Id))
                            _liste_id.Add(leProduit.Id);
                    }
                }

                // On parcourt les Id recupérés et on charge les objets PdtAdditionnel correspondants
                // et on les ajoute à la liste de l'objet fournisseurDonnees
                if (_liste_id.Count > 0)
                {
                    // on charge tout les produit additionnels en base
                    foreach (Guid _id in _liste_id)
                    {
                        // Only the first failure matters: the loop stops as soon as the merged
                        // result is no longer a success.
                        BusinessResult<PdtAdditionnel> _resultat = SharedServiceProviderHelper<IProduitAdditionnelService>.Instance.ChargerProduitAdditionnelParId(_id);
                        // Merging before the test means earlier successes stay in the dictionary
                        // even when a later id fails.
                        result.Merge(_resultat);
                        // Tests the accumulated result, not only this call's result.
                        if (!result.IsSuccess)
                            break;
                        else if (_resultat.Value != null)
                        {
                            // A null value is skipped without error, so an id the service does not
                            // find is left out quietly.
                            fournisseurDonnees.DicoProduitAdditionnel.Add(_resultat.Value.Id, _resultat.Value);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Loads oenological products in one filtered call, then the list of treatment types, but
        /// only when at least one product in DicoProduit is of that type.
        /// </summary>
        private static BusinessResult AlimenterFournisseurDonneesProduitsOenologiques(FournisseurAncetreMvtBase fournisseurDonnees)
        {
            BusinessResult result = new BusinessResult();

            if (fournisseurDonnees.DicoProduit != null)
            {
                // on recupere la liste des ID des produits qui sont des produits oenologiques
                var _liste_id = new List<Guid>();
                foreach (Produit leProduit in fournisseurDonnees.DicoProduit.Values)
                {
                    if (string.Equals(leProduit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase))
                        if (!_liste_id.Contains(leProduit.Id))
                            _liste_id.Add(leProduit.Id);
                }

                // On charge en BDD la liste des objets PdtOeno
                if (!(_liste_id.IsNullOrEmpty()))
                {
                    // The filter restricts the service call to the identifiers gathered above.
                    var _filtre = new PdtOenoLookupFilter();
                    _filtre.ListePdtOenoId.AddRange(_liste_id);

                    // on appelle le service de Cuverie producttOeno
                    // pour charger la liste des objets PdtOeno
                    BusinessResult _resultat = null;
                    // The list is appended, not replaced, so running this twice on the same
                    // provider doubles its entries.
                    fournisseurDonnees.ListeProduitOenologique.AddRange(
                        SharedServiceProviderHelper<IProduitOenologiqueService>.Instance.ChargerProduitsOenologiquesAvecFiltre(_filtre, out _resultat)
                        );
                    // The service reports through its out parameter; its errors are merged after
                    // the products are already added.
                    result.Merge(_resultat);

                    // puis on charge la liste des TypeTraitementPdtOeno
                    if (result.IsSuccess)
                    {
                        // Loaded only when the product load succeeded; it is the full list of
                        // treatment types, not a list filtered by product.
                        BusinessResult<List<TypeTraitementPdtOeno>> _resultat2 = SharedServiceProviderHelper<IProduitOenologiqueService>.Instance.ChargerListeTypeTraitementPdtOeno();
                        result.Merge(_resultat2);
                        if (result.IsSuccess)
                        {
                            // Appended only on success, so on failure the list keeps whatever it
                            // held before.
                            fournisseurDonnees.ListeTypeTraitementPdtOeno.AddRange(_resultat2.Value);
                        }
                    }
                }

            }

            // Empty success when no product is oenological: no service is called.
            return result;
        }


        /// <summary>
        /// Charge les contenants dans les dictionnaires, s'il existe des contenants,
        /// sinon rien.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données dont on va renseigner les informations
        /// relative aux contenants.</param>
        /// <returns>Le résultat</returns>    
        private static BusinessResult AlimenterFournisseurDonneesContenants(FournisseurAncetreMvtBase fournisseurDonnees,
            List<Guid> listContenantId)
        {
            // Looks up only the code of each container, keyed by its id.
            BusinessResult result = new BusinessResult();
                        
            // A null or empty list loads nothing and returns success.
            if (false == listContenantId.IsNullOrEmpty())
            {
                // Filled by each service call; merged each time so every failure is kept.
                BusinessResult _resultat = default(BusinessResult);
                foreach (Guid unContenantId in listContenantId)
                {
                    // Ids already in ListeCodeContenant are skipped, which also makes duplicates
                    // in the input harmless.
                    if (false == fournisseurDonnees.ListeCodeContenant.ContainsKey(unContenantId))
                    {
                        // One service call per container not yet known.
                        string _code = SharedServiceProviderHelper<IContenantService>.Instance.DonnerCodeContenant(unContenantId, out _resultat);
                        result.Merge(_resultat);
                        // Once any call fails, later successful codes are no longer stored because
                        // the test looks at the accumulated result. Blank codes are never stored.
                        if (result.IsSuccess && false == _code.IsNullOrEmptyWithTrim())
                            fournisseurDonnees.ListeCodeContenant.Add(unContenantId, _code);
                    }
                }
            }

            // Success means no call failed, not that every container got a code.
            return result;
        }

        /// <summary>
        /// Alimente les booléens du fournisseur de données qui signifient si le registre de cave et registre de cave autonome sont actifs
        /// </summary>
        /// <param name="fournisseurDonnees">Objet fournisseur de données d'un mouvement</param>
        /// <returns>Le résultat du chargement de ces données du module RCA</returns>
        private static BusinessResult AlimenterFournisseurDonneesModuleRCA(FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Sets the cellar-register flags only from modules the protection service returns.
            var _resultat = new BusinessResult();

            var _resultatModule = new ProtectionService().ObtenirModules();
            _resultat.Merge(_resultatModule);
            // When no modules come back, both flags keep their previous values and the result is
            // still a success.
            if (!(_resultat.IsSuccess) || _resultatModule.Value.IsNullOrEmpty())
                return _resultat;

            var _estModuleRegistreDeCave = default(bool);
            // A module missing from the dictionary leaves its flag unchanged rather than setting
            // it to false.
            if (_resultatModule.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCave, out _estModuleRegistreDeCave))
                fournisseurDonnees.EstModuleRegistreDeCaveActif = _estModuleRegistreDeCave;
            
            var _estModuleRegistreDeCaveAutonome = default(bool);
            if (_resultatModule.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCaveAutonome, out _estModuleRegistreDeCaveAutonome))
                fournisseurDonnees.EstModuleRegistreDeCaveAutonomeActif = _estModuleRegistreDeCaveAutonome;

            return _resultat;
        }

        /// <summary>
        /// Sets EstContexteChampenois from the protection service; on failure the flag is left
        /// unchanged.
        /// </summary>
        private static BusinessResult AlimenterFournisseurDonneesContexteChampenois(FournisseurAncetreMvtBase fournisseurDonnees)
        {
            var _resultat = new ProtectionService().EstDossierChampenois();
            if (!(_resultat.IsSuccess))
                return _resultat;
            fournisseurDonnees.EstContexteChampenois = _resultat.Value;
            return _resultat;
        }

        /// <summary>
        /// Alimente toutes les données dont on aura besoin pour la gestion du RCA,
        /// mais uniquement ci le contexte est concerné par le registre de cave.
        /// </summary>
        /// <param name="fournisseurDonnees">L'object fournisseur de données.</param>
        /// <returns>Le résultat du chargement de ces données du module RCA</returns>
        private static BusinessResult AlimenterFournisseurDonneesRCA(FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Module flags are loaded first because EstConcerneRegistreDeCave is tested right
            // after.
            var _resultat = new BusinessResult();

            _resultat.Merge(AlimenterFournisseurDonneesModuleRCA(fournisseurDonnees));
            if (!(_resultat.IsSuccess))
                return _resultat;

            // Nothing is loaded when the context is not concerned by the cellar register.
            if (fournisseurDonnees.EstConcerneRegistreDeCave)
            {
                // Chargement des appellations des vins utilisés
                var _parametreComptaMatRequetesCache = new ParametreComptaMatRequetesCache();
                // Wines come from DicoVinAlc, so this must run after the product info is loaded.
                foreach (VinAlc unVinAlc in fournisseurDonnees.DicoVinAlc.Values)
                {
                    if (unVinAlc.InaoAppelationId.HasValue)
                    {
                        // Si l'appellation n'est pas déjà trouvée  on la charge.
                        if (!fournisseurDonnees.DicoAppellationPourRCA.ContainsKey(unVinAlc.InaoAppelationId.Value))
                        {
                            // Each new appellation is queued for one batched load instead of being
                            // fetched right away.
                            _parametreComptaMatRequetesCache.INAOAppellationRequeteCache.Add(new INAOAppellationRequeteCache() { CleTechnique = unVinAlc.InaoAppelationId.Value });
                            // A null placeholder marks the appellation as requested, so a second
                            // wine with the same appellation is not queued twice. It stays null if
                            // the batched load fails or does not return it.
                            fournisseurDonnees.DicoAppellationPourRCA.Add(unVinAlc.InaoAppelationId.Value, null);
                        }
                    }
                }

                // Skips the batched load when there is nothing to fetch.
                if (!fournisseurDonnees.DicoAppellationPourRCA.IsEmpty())
                {
                    // The request cache is replaced by the one the service returns, which carries
                    // the loaded entities.
                    _parametreComptaMatRequetesCache = new ParametreComptaMatDataProviderService().Charger(_parametreComptaMatRequetesCache, out var _resultatAppellation);
                    _resultat.Merge(_resultatAppellation);
                    if (_resultat.IsSuccess && _parametreComptaMatRequetesCache != null)
                    {
                        foreach (INAOAppellationRequeteCache appellationRequeteCache in _parametreComptaMatRequetesCache.INAOAppellationRequeteCache)
                        {
                            // Indexer assignment replaces the placeholder; it would also add a key
                            // that was not requested.
                            fournisseurDonnees.DicoAppellationPourRCA[appellationRequeteCache.CleTechnique] = appellationRequeteCache.Entite;
                        }
                    }
                }
            }
            return _resultat;
        }

        /// <summary>
        /// Stores the ERP sync settings; a null value leaves ParamSynchro as it was, without an
        /// error.
        /// </summary>
        private static BusinessResult AlimenterFournisseurDonneesSynchro(FournisseurAncetreMvtBase fournisseurDonnees)
        {
            var result = new BusinessResult();
            
            // Chargement de la synchro
            var reponseParamSynchro = SharedServiceProviderHelper<IParamSynchroERPService>.Instance.ChargerParamSynchro();
            result.Merge(reponseParamSynchro);
            if (reponseParamSynchro.IsSuccess && reponseParamSynchro.Value != null)
            {
                fournisseurDonnees.ParamSynchro = reponseParamSynchro.Value;
            }

            return result;
        }

        /// <summary>
        /// One DAL call returns products, article families and wines together; each is added to its
        /// own dictionary.
        /// </summary>
        private static BusinessResult ChargerListesInfoProduit(
            FournisseurAncetreMvtBase fournisseurDonnees, List<Guid> listProduitId)
        {
            var _resultat = new BusinessResult();
            ProduitDAL.ChargerListesInfoProduit(listProduitId, out var _listeProduit, out var _listeFamArt, out var _listeVinAlc, _resultat);

            foreach (Produit leProduit in _listeProduit)
            {
                // Add throws if the same product id is returned twice or DicoProduit already holds
                // it.
                fournisseurDonnees.DicoProduit.Add(leProduit.Id, leProduit);
            }

            foreach (FamArt laFamArt in _listeFamArt)
            {
                fournisseurDonnees.DicoFamArt.Add(laFamArt.Id, laFamArt);
            }

            foreach (VinAlc leVinAlc in _listeVinAlc)
            {
                fournisseurDonnees.DicoVinAlc.Add(leVinAlc.Id, leVinAlc);
            }

            return _resultat;
        }

        /// <summary>
        /// Charge les données nécessaires pour le mouvement.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        /// <param name="listProduitId">les identifiants des produits à charger</param>
        /// <param name="listLotId">Les identifiants des lots à charger</param>
        /// <param name="listDepotId">les identifiants des depôts à charger</param>
        /// <param name="pieceReference">La référence d'une pièce</param>
        /// <param name="listCondiId"> une liste de conditionnement à charger</param>
        /// <param name="listCapsuId"> une liste de capsule à charger</param>
        /// <param name="gestionErreur">object des erreurs</param>
        /// <param name="listComptaMatDepotSociete">La liste de DepotSociete pour lesquels on veut compléter les données comptabilité matière</param>
        /// <param name="listContenantId">La liste des contenants à charger</param>
        public void AlimenterFournisseurDonnees(FournisseurAncetreMvtBase fournisseurDonnees, List<Guid> listProduitId, List<Guid> listLotId,
            List<Guid> listDepotId, List<DepotSociete> listDepotIdSocieteId, string pieceReference, List<Guid> listCondiId, List<Guid> listCapsuId, 
            List<DepotSocieteDtMvtComptaMat> listComptaMatDepotSociete, List<Guid> listContenantId, BusinessResult gestionErreur)
        {
            // Both checks throw instead of reporting, since errors cannot be recorded without
            // gestionErreur.
            if (gestionErreur == null)
            {
                throw new ArgumentNullException("gestionErreur");
            }

            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException("fournisseurDonnees");
            }

            // on stocke la référence pour le mouvement, à ne pas oublier
            fournisseurDonnees.PieceReference = pieceReference;

            // An error already in gestionErreur stops all loading; later steps depend on earlier
            // ones being complete.
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            // Products come first: the packaging, capsule, packing, additional product,
            // oenological product and cellar-register loaders all read DicoProduit or DicoVinAlc.
            gestionErreur.Merge(ChargerListesInfoProduit(fournisseurDonnees, listProduitId));

            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            //On charge la reference de Lot
            if (listLotId != null)
            {
                // Lots are loaded only when a list is given; a null list skips the call.
                var _resultat = new LotService().ChargerListeLotsParLotId(listLotId);
                gestionErreur.Merge(_resultat);

                if (!gestionErreur.IsSuccess)
                {
                    return;
                }

                foreach (Lot leLot in _resultat.Value)
                {
                    // Add throws on a lot id already in DicoLot.
                    fournisseurDonnees.DicoLot.Add(leLot.Id, leLot);
                }
            }

            // on charge les conditionnements
            gestionErreur.Merge(AlimenterFournisseurDonneesCondi(fournisseurDonnees, listCondiId));
            // Each step returns at its first failure, so the data in the provider stays consistent
            // with the steps that succeeded.
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            // on charge les capsules
            gestionErreur.Merge(AlimenterFournisseurDonneesCapsule(fournisseurDonnees, listCapsuId));
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            // on charge les emballages
            gestionErreur.Merge(AlimenterFournisseurDonneesEmballages(fournisseurDonnees));
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            // on charge les dépôts
            gestionErreur.Merge(AlimenterFournisseurDonneesDepots(fournisseurDonnees, listDepotId, listDepotIdSocieteId));
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            //on complete les info comptamat
            if (listComptaMatDepotSociete != null)
            {
                BusinessResult gestionErreurInterne = null;
                // Runs after depots are loaded. Its error is merged but there is no return here,
                // so a failure surfaces at the next check, after the additional products have been
                // loaded.
                CompleterDonneesComptaMat(fournisseurDonnees, listComptaMatDepotSociete, out gestionErreurInterne);
                gestionErreur.Merge(gestionErreurInterne);
            }

            // on charge les produits additionnels
            gestionErreur.Merge(AlimenterFournisseurDonneesProduitsAdditionnels(fournisseurDonnees));
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            // on charge les produits oenologiques
            gestionErreur.Merge(AlimenterFournisseurDonneesProduitsOenologiques(fournisseurDonnees));
            if (!gestionErreur.IsSuccess)
            {
                return;
            }
            
            // on charge les contenants
            gestionErreur.Merge(AlimenterFournisseurDonneesContenants(fournisseurDonnees, listContenantId));
            if (!gestionErreur.IsSuccess)
            {
                return;
            }
            
            // on charge les Parametres de stock
            fournisseurDonnees.ParamStock = ParamStockDAL.ChargerParamStock(gestionErreur);

            // On charge les données nécessaires pour RCA
            gestionErreur.Merge(AlimenterFournisseurDonneesRCA(fournisseurDonnees));
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            // On charge les données nécessaires pour CHAMPENOIS
            gestionErreur.Merge(AlimenterFournisseurDonneesContexteChampenois(fournisseurDonnees));
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            // On charge les données nécessaires pour SYNCHRO
            gestionErreur.Merge(AlimenterFournisseurDonneesSynchro(fournisseurDonnees));
        }
        /// <summary>
        /// Charge les données nécessaires pour le mouvement
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        /// <param name="listProduitId">les identifiants des produits à charger</param>
        /// <param name="listLotId">Les identifiants des lots à charger</param>
        /// <param name="listDepotId">les identifiants des depôts à charger</param>      
        /// <param name="depotId">Identifiant technique du dépôt utilisé dans le mouvement à transférer</param>
        /// <param name="societeId">La société du mouvement</param>
        /// <param name="dateMvt">La date à laquelle est réalisé le mouvement</param>
        /// <param name="pieceReference">La référence d'une pièce</param>
        /// <param name="listCondiId"> une liste de conditionnement à charger</param>
        /// <param name="listCapsuId"> une liste de capsule à charger</param>
        /// <param name="comptaMatDepotId"> identifiant du dépôt comptable matière </param>
        /// <param name="comptaMatSocieteId"> identifiant de la société comptable matière </param>
        /// <param name="listContenantId"> La liste des contenants à charger</param>
        /// <param name="gestionErreur">object des erreurs</param>
        public void AlimenterFournisseurDonnees(FournisseurAncetreMvtBase fournisseurDonnees, List<Guid> listProduitId, List<Guid> listLotId,
            List<Guid> listDepotId, Guid depotId, Guid societeId, DateTime dateMvt, string pieceReference, List<Guid> listCondiId, List<Guid> listCapsuId, Guid? comptaMatDepotId, Guid? comptaMatSocieteId, List<Guid> listContenantId, BusinessResult gestionErreur)
        {
            // Wraps the single depot and company of the movement as one pair so its depot is
            // loaded with the others.
            List<DepotSociete> listDepotIdSocieteId = new List<DepotSociete>();
            List<DepotSocieteDtMvtComptaMat> listComptaMatDepotSociete = null;
            var _depotSociete = new DepotSociete();
            _depotSociete.DepotId = depotId;
            _depotSociete.SocieteId = societeId;
            listDepotIdSocieteId.Add(_depotSociete);
            // On regarde si on a le nécessaire pour aussi complété la comptabilité matière
            if (!GuidHelper.IsNullOrEmpty(comptaMatSocieteId) && !GuidHelper.IsNullOrEmpty(comptaMatDepotId))
            {
                listComptaMatDepotSociete = new List<DepotSocieteDtMvtComptaMat>();
                listComptaMatDepotSociete.Add(new DepotSocieteDtMvtComptaMat() { SocieteId = comptaMatSocieteId.Value, DepotId = comptaMatDepotId.Value, DtMvtComptaMat = dateMvt });
            }

            // A null accounting list makes the main overload skip CompleterDonneesComptaMat.
            AlimenterFournisseurDonnees(fournisseurDonnees, listProduitId, listLotId, listDepotId, listDepotIdSocieteId, pieceReference, listCondiId, listCapsuId, listComptaMatDepotSociete, listContenantId, gestionErreur);
        }

        /// <summary>
        /// Picks the financial year containing the movement date, used for excise accounting on a
        /// trader's year. Does nothing when the warehouse's campaign periodicity does not follow
        /// the accounting year.
        /// </summary>
        private static BusinessResult ChargerInfosLieeExoComptaMatNegociant(ExoComptaMat exoComptaSocieNegociant, InfosLieesEntrFisc infosLieesEntrFisc, DateTime dtMvtComptaMat)
        {
            BusinessResult _resultat = new BusinessResult();

            // Throws instead of reporting, and EntrepotFiscal is read without a check, so the
            // caller must pass an info with its warehouse loaded.
            if (infosLieesEntrFisc == null)
            {
                throw new ArgumentNullException("infosLieesEntrFisc");
            }

            if (!DRMRules.ComptaMatSurExoCompta(infosLieesEntrFisc.EntrepotFiscal.PeriodiciteCampagne))
            {
                return _resultat;
            }

            // A year supplied by the provider is used as is; otherwise the company's years are
            // read from the accounting service.
            if (exoComptaSocieNegociant == null)
            {
                var _contexte = new ExternalContextV1();
                // The current service context is copied so the external call runs as the same user
                // and company.
                ServiceContext.Current.CopyToExternalContext(_contexte);
                var _reponsesExercice = ServiceProvider.Instance.GetService<Lanlavik.Compta.External.Periodes.Exercices.IExerciceServiceV1>().ChargerListeExercice(_contexte, infosLieesEntrFisc.SocieteId, false);
                // Any violation from the accounting service becomes a generic error here.
                if (_reponsesExercice.Violations.Count > 0)
                {
                    var _erreurExercice = BusinessResultHelper.CreateFrom(_reponsesExercice, BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique);
                    _resultat.Merge(_erreurExercice);
                }
                if (!_resultat.IsSuccess)
                {
                    return _resultat;
                }
                var _dernierExercice = default(ExoComptaMat);
                foreach (Lanlavik.Compta.External.Periodes.Exercices.ExerciceV1 unExercice in _reponsesExercice.Value)
                {
                    // Both bounds are inclusive: a movement on the first or last day of a year
                    // falls inside it. The first matching year wins.
                    if ((dtMvtComptaMat.CompareTo(unExercice.DtDeb) >= 0) && (dtMvtComptaMat.CompareTo(unExercice.DtFin) <= 0))
                    {
                        _dernierExercice = new ExoComptaMat();
                        _dernierExercice.DtDebut = unExercice.DtDeb;
                        _dernierExercice.DtFin = unExercice.DtFin;
                        break;
                    }

                }
                // No year covers the date: an error is added giving the excise number and the
                // date, and the null year is still stored below.
                if (_dernierExercice == null)
                {
                    _resultat.Violations.Add(BusinessErrorKindsCommon.Societe.ExoComptaInexistant, BusinessViolationLevel.Error,
                        BusinessErrorResCommon.Societe.ExoComptaInexistantPourEntrFiscFmt, infosLieesEntrFisc.EntrepotFiscal.NrAccise, dtMvtComptaMat.ToShortDateString());
                }
                infosLieesEntrFisc.ExoComptaMatNegociant = _dernierExercice;
            }
            else
            {
                infosLieesEntrFisc.ExoComptaMatNegociant = exoComptaSocieNegociant;
            }

            return _resultat;
        }

        /// <summary>
        /// Builds the excise info for one company and depot: warehouse, region settings, warehouse
        /// settings and trader year. Returns null on any failure, with the reason in
        /// businessResult.
        /// </summary>
        private static InfosLieesEntrFisc ChargerInfosLiee(Guid societeId, Guid depotId, ExoComptaMat exoComptaSocieNegociant, DateTime dtMvtComptaMat, out BusinessResult businessResult)
        {
            InfosLieesEntrFisc _resultat = new InfosLieesEntrFisc();
            businessResult = new BusinessResult();

            _resultat.DepotId = depotId;
            _resultat.SocieteId = societeId;
            // businessResult was just created, so this branch does not run.
            if (!businessResult.IsSuccess)
            {
                return null;
            }
            // A depot without an excise warehouse gives an empty id; the info is then returned
            // with only its ids set and no error.
            var _entrFiscId = DepotDAL.RenvoyerEntrFiscId(_resultat.SocieteId, _resultat.DepotId, businessResult);
            if (!businessResult.IsSuccess)
            {
                return null;
            }

            // Chargement de l'entrepôt si un entrepôt est présent
            if (!GuidHelper.IsNullOrEmpty(_entrFiscId))
            {
                _resultat.EntrepotFiscal = EntrFiscDAL.ChargerEntrFiscParId(_entrFiscId.Value, businessResult);
            }
            //MrtFisc est obligatoire si le dépôt est renseigné
            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(_entrFiscId) && _resultat.EntrepotFiscal == null)
            {
                businessResult.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant,
                        BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
            }

            if (!businessResult.IsSuccess)
            {
                return null;
            }

            if (_resultat.EntrepotFiscal != null)
            {
                // chargement du paramétrage du ParamRegion attaché à l'entrepôt et à la société
                Guid laEntrFiscId = _resultat.EntrepotFiscal.Id;

                // Loaded before the warehouse settings; either failure returns null.
                _resultat.ParamRegion = ParamRegionService.StaticChargerParamRegionParEntrFisc(laEntrFiscId, businessResult);
                if (!businessResult.IsSuccess)
                {
                    return null;
                }

                // Chargement du paramétrage du ParamEntrFisc attaché au paramRegion et aux activités ParamActivCrf
                ParamEntrFisc _leParamEntrFisc = ParamEntrFiscDAL.ChargerParamEntrFiscParEntrFiscId(laEntrFiscId, businessResult);
                if (!businessResult.IsSuccess)
                {
                    return null;
                }

                if (_leParamEntrFisc != null)
                {
                    _resultat.ParamEntrFisc = _leParamEntrFisc;
                }
                else
                {
                    // Missing warehouse settings are tolerated only in standalone vat-room mode;
                    // otherwise the user is told to save the region settings.
                    if (!GCService.EstCuveAutonome())
                    {
                        businessResult.AddError(BusinessErrorKindsComptaMat.ParamRegion.ParamRegionNonTrouve,
                             BusinessErrorResComptaMat.ParamRegion.EnregistrezParamRegion);
                        return null;
                    }
                }

                // The trader year is only needed when a warehouse exists. Its error is merged but
                // the info is still returned and cached by the caller.
                businessResult.Merge(ChargerInfosLieeExoComptaMatNegociant(exoComptaSocieNegociant, _resultat, dtMvtComptaMat));
            }

            return _resultat;
        }
        #endregion
        #endregion


        /// <summary>
        /// Complète les données comptabilité matière
        /// </summary>
        /// <param name="fournisseurDonnees">Les données du mouvement à compléter</param>
        /// <param name="listDepotSocieteComptaMat">La liste des dépots société pour lesquels on veut compléter les données comptabilité matière</param>
        /// <param name="dateMvt">Date à laquelle on veut utiliser les données comptabilité matière (campagne)</param>
        /// <param name="gestionErreur">Le gestionnaire des erreurs</param>
        public void CompleterDonneesComptaMat(FournisseurAncetreMvtBase fournisseurDonnees, List<DepotSociete> listDepotSocieteComptaMat, DateTime dateMvt, out BusinessResult gestionErreur)
        {
            // Every pair gets the same movement date.
            List<DepotSocieteDtMvtComptaMat> _listComptaMatDepotSociete = new List<DepotSocieteDtMvtComptaMat>();
            // Throws on a null list, unlike the main loader which skips a null list.
            Requires.NotNull(listDepotSocieteComptaMat, "listDepotSocieteComptaMat");
            DepotSocieteDtMvtComptaMat _depotSocieteDtMvtComptaMat = null;
            foreach (DepotSociete unDepotSociete in listDepotSocieteComptaMat)
            {
                _depotSocieteDtMvtComptaMat = new DepotSocieteDtMvtComptaMat();
                _depotSocieteDtMvtComptaMat.DepotId = unDepotSociete.DepotId;
                _depotSocieteDtMvtComptaMat.SocieteId = unDepotSociete.SocieteId;
                _depotSocieteDtMvtComptaMat.DtMvtComptaMat = dateMvt;
                _listComptaMatDepotSociete.Add(_depotSocieteDtMvtComptaMat);
            }

            CompleterDonneesComptaMat(fournisseurDonnees, _listComptaMatDepotSociete, out gestionErreur);
        }

        /// <summary>
        /// Complète les données comptabilité matière
        /// </summary>
        /// <param name="fournisseurDonnees">Les données du mouvement à compléter</param>
        /// <param name="listDepotSocieteComptaMat">La liste des dépots société pour lesquels on veut compléter les données comptabilité matière</param>
        /// <param name="gestionErreur">Le gestionnaire des erreurs</param>
        public void CompleterDonneesComptaMat(FournisseurAncetreMvtBase fournisseurDonnees, List<DepotSocieteDtMvtComptaMat> listDepotSocieteComptaMat, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            // The demat closing months are loaded first and stored even when the load fails.
            var resultat = MvtComptaMatDAL.ChargerDicoDateClotureDrm();
            gestionErreur.Merge(resultat);
            fournisseurDonnees.DictionnaireMoisClotureDematDRM = resultat.Value;

            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            Requires.NotNull(listDepotSocieteComptaMat, "listDepotSocieteComptaMat");
            foreach (DepotSocieteDtMvtComptaMat unDepotSociete in listDepotSocieteComptaMat)
            {                
                // Info already loaded for the same company and depot is reused, so a pair repeated
                // in the list or from an earlier call queries the database once.
                InfosLieesEntrFisc _infosLieeEntrFisc = fournisseurDonnees.ListeInfosLieesEntrFisc.Find(info => info.SocieteId.IsEqual(unDepotSociete.SocieteId) && info.DepotId.IsEqual(unDepotSociete.DepotId));
                if (_infosLieeEntrFisc == null)
                {
                    BusinessResult _resultat = null;
                    _infosLieeEntrFisc = ChargerInfosLiee(
                    unDepotSociete.SocieteId,
                    unDepotSociete.DepotId, fournisseurDonnees.ExoComptaSocieNegociant, unDepotSociete.DtMvtComptaMat, out _resultat);
                    gestionErreur.Merge(_resultat);
                    // A failed load returns null and is not cached, so a later call tries again.
                    if (_infosLieeEntrFisc != null)
                    {
                        fournisseurDonnees.ListeInfosLieesEntrFisc.Add(_infosLieeEntrFisc);
                    }
                    
                }

                //Les erreurs sur les campagnes sont remontées pour tous les dépots y compris les dépots physiques
                //afin que tous les documents puissent être créé même sans campgane ouverte
                if (gestionErreur.IsSuccess &&
                    _infosLieeEntrFisc != null && _infosLieeEntrFisc.EntrepotFiscal != null &&
                    !fournisseurDonnees.DocumentPrevisionnel && !IgnorerControlesCampagne && !unDepotSociete.EstSansMouvementPhysiqueComptaMat)
                {
                    BusinessResult _resultatChargementCampagne;
                    // May create the campaign as well as find it.
                    var _campagne = this.CampagneService.TrouverOuCreerCampagne(
                        _infosLieeEntrFisc.EntrepotFiscal.Id, unDepotSociete.DtMvtComptaMat, _infosLieeEntrFisc.ExoComptaMatNegociant, out _resultatChargementCampagne);

                    gestionErreur.Merge(_resultatChargementCampagne);

                    if (gestionErreur.IsSuccess && _campagne != null)
                    {
                        // The campaign is attached only when everything so far succeeded.
                        _infosLieeEntrFisc.AjouterCampagne(_campagne);
                    }

                    // Erreur si la campagne est inexistante
                    if (gestionErreur.IsSuccess && _campagne == null)
                    {
                        gestionErreur.Violations.Add(BusinessErrorKindsComptaMat.Campagne.CampagneNonOuverte,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.Campagne.CampagneNonOuverte,
                            unDepotSociete.DtMvtComptaMat.ToShortDateString());
                    }
                    // Erreur si la campagne est cloturée
                    if (gestionErreur.IsSuccess && !fournisseurDonnees.DocumentPrevisionnel &&
                        _campagne != null && _campagne.Cloture)
                    {
                        gestionErreur.Violations.Add(BusinessErrorKindsComptaMat.Campagne.CampagneCloturee,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.Campagne.CampagneCloturee,
                            unDepotSociete.DtMvtComptaMat.ToShortDateString());
                    }
                }

            }

            // Fiscal labels are loaded only when every depot passed.
            if (!gestionErreur.IsSuccess)
            {
                return;
            }

            BusinessResult<List<DRMDematLibelleFiscal>> reponseLibelleFiscal = DRMDematLibelleFiscalDAL.ChargerListeDRMDematLibelleFiscal();
            gestionErreur.Merge(reponseLibelleFiscal);
            if (gestionErreur.IsSuccess)
            {
                // Appended, not replaced: a second call on the same provider adds the labels
                // again.
                fournisseurDonnees.ListeLibelleFiscal.AddRange(reponseLibelleFiscal.Value);
            }
        }

        /// <summary>
        /// Charge les données nécessaires pour le mouvement
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        /// <param name="listProduitId">les identifiants des produits à charger</param>
        /// <param name="listeProduitDerive">produits dérivés à charger</param>
        /// <param name="listLotId">Les identifiants des lots à charger</param>
        /// <param name="listDepotId">les identifiants des depôts à charger</param>        
        /// <param name="depotId">Identifiant technique du dépôt utilisé dans le mouvement à transférer</param>
        /// <param name="societeId">La société du mouvement</param>
        /// <param name="dateMvt">La date à laquelle est réalisé le mouvement</param>
        /// <param name="pieceReference">La référence d'une pièce</param>
        /// <param name="listCondiId">Une liste de conditionnement à charger</param>
        /// <param name="listCapsuId">Une liste de capsules à charger</param>
        /// <param name="comptaMatDepotId">Identifiant du dépôt comptable matière</param>
        /// <param name="comptaMatSocieteId">Identifiant de la société comptable matière</param>
        /// <param name="listContenantId">La liste des contenants dont on veut charger les informations</param>
        /// <param name="gestionErreur">Le gestionnaire d'erreur</param>
        public void AlimenterFournisseurDonnees(FournisseurAncetreMvtBase fournisseurDonnees, List<Guid> listProduitId, List<ParametreCst.ProduitDerive> listeProduitDerive, List<Guid> listLotId,
            List<Guid> listDepotId, Guid depotId, Guid societeId, DateTime dateMvt, string pieceReference, List<Guid> listCondiId, List<Guid> listCapsuId, Guid? comptaMatDepotId, Guid? comptaMatSocieteId, List<Guid> listContenantId, BusinessResult gestionErreur)
        {
            // Only gestionErreur is checked up front; listProduitId is checked only after the
            // derived products load.
            Requires.NotNull(gestionErreur, "gestionErreur");

            BusinessResult<List<Guid>> reponse = ProduitDAL.ChargerListeProduitIdParProduitDerive(listeProduitDerive);
            gestionErreur.Merge(reponse);
            if (gestionErreur.IsSuccess)
            {
                Requires.NotNull(listProduitId, "listProduitId");
                // The caller's product list is extended in place with the products of the derived
                // types, and no duplicates are removed, so an id in both lists reaches the product
                // dictionary twice.
                listProduitId.AddRange(reponse.Value);
                this.AlimenterFournisseurDonnees(fournisseurDonnees, listProduitId, listLotId, listDepotId, depotId, societeId, dateMvt, pieceReference, listCondiId, listCapsuId, comptaMatDepotId, comptaMatSocieteId, listContenantId, gestionErreur);
            }
        }
        #endregion Méthodes privées
    }
}
