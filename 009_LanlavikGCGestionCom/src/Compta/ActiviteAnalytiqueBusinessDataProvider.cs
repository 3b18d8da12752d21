/*
 * Reads analytic activities for a company exercise from the external activity service and keeps
 * them in two application-scope caches, one for the company's own activities and one for the
 * etalon activities, each mapping the exercise key to an inner cache keyed by activity. The two
 * public read methods check their criteria and then call DonneCacheActiviteAnalytiqueSociete. That
 * method checks the accounting licence and, when the exercise is missing from the company cache,
 * calls ChargeCacheActiviteSociete to fill both caches together. It then returns a fresh merged
 * copy of the activities. ViderCaches empties both caches, so the next read loads everything
 * again.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Compta.External.ComptaGenerale.Analytiques.Parametrages;
using Lanlavik.GC.Common.ExternalServices;

namespace Lanlavik.GC.GestionCom.Compta
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Fournisseur de données pour les activités analytiques.
    /// </summary>
    public class ActiviteAnalytiqueBusinessDataProvider : Data.BusinessDataProviderBase
    {
        #region Fields

        /// <summary>
        /// Description du fournisseur de données spécifiques.
        /// </summary>
        public static readonly Data.BusinessDataProviderDescription<ActiviteAnalytiqueBusinessDataProvider> DefaultDescription = new Data.BusinessDataProviderDescription<ActiviteAnalytiqueBusinessDataProvider>(Scope);

        /// <summary>
        /// Description du cache des activites analytique de la société : sous-cache Exercice.
        /// </summary>
        private static readonly Data.CacheDescription<Data.EntityKey, Data.Cache<Data.EntityKey, ActiviteAnalytique>>
            _activiteAnalytiqueCacheDescription = new Data.CacheDescription<Data.EntityKey, Data.Cache<Data.EntityKey, ActiviteAnalytique>>(Scope);

        /// <summary>
        /// A second description with the same scope, kept as its own object so that the etalon
        /// activities have an outer cache apart from the company one. ChargeCacheActiviteSociete
        /// fills both caches under the same exercise key.
        /// </summary>
        private static readonly Data.CacheDescription<Data.EntityKey, Data.Cache<Data.EntityKey, ActiviteAnalytique>>
            _activiteAnalytiqueEtalonCacheDescription = new Data.CacheDescription<Data.EntityKey, Data.Cache<Data.EntityKey, ActiviteAnalytique>>(Scope);

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets la portée des duées de l'attribut.
        /// </summary>
        protected static ComponentModel.ObjectScope Scope
        {
            get
            {
                // Both cache descriptions and DefaultDescription are built with this scope when
                // the static fields are set up.
                return Lanlavik.ComponentModel.ObjectScope.Application;
            }
        }

        /// <summary>
        /// Gets le cache des activites analytiques des activités.
        /// </summary>
        private Data.Cache<Data.EntityKey, Data.Cache<Data.EntityKey, ActiviteAnalytique>> ActiviteAnalytiqueCache
        {
            get
            {
                // The outer cache is reached through InstanceFor on each access rather than held
                // in a field. Its values are inner caches that ChargeCacheActiviteSociete creates,
                // one per exercise key.
                return InstanceFor<Data.Cache<Data.EntityKey, Data.Cache<Data.EntityKey, ActiviteAnalytique>>>(_activiteAnalytiqueCacheDescription);
            }
        }

        /// <summary>
        /// Gets le cache des activites analytiques des activités.
        /// </summary>
        private Data.Cache<Data.EntityKey, Data.Cache<Data.EntityKey, ActiviteAnalytique>> ActiviteAnalytiqueEtalonCache
        {
            get
            {
                return InstanceFor<Data.Cache<Data.EntityKey, Data.Cache<Data.EntityKey, ActiviteAnalytique>>>(_activiteAnalytiqueEtalonCacheDescription);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Charge la sous-cache d'activités analytiques de la société.
        /// </summary>
        /// <param name="criteres">Critères de recherche.</param>
        /// <returns>Le résultat d'exécution.</returns>
        private Data.BusinessResult ChargeCacheActiviteSociete(CriteresListeActivitesAnalytiques criteres)
        {
            Wait.ShowWaitStatus();
            Data.BusinessResult br = new Data.BusinessResult();
            // Paging markers. Each pass asks for the page that starts at the marker the previous
            // pass got back; the first pass sends null.
            Guid? idPageBack = null;
            Guid? idPageSuiv = null;
            List<ActiviteAnalytiqueV1> listeActivite = new List<ActiviteAnalytiqueV1>();

            // Example: the first pass sends null and the service sets idPageSuiv to G1. The second
            // pass sends G1, and the service leaves idPageSuiv null or empty, so the loop stops
            // with both pages in listeActivite.
            do
            {
                idPageBack = idPageSuiv;
                var result = ServiceModel.ServiceProvider.Instance.GetService<IActiviteServiceV1>()
                    .ChargerListeActivitesAnalytiquesParPage(ExternalServicesHelper.ExternalContextV1, criteres.Societe.Id, criteres.Exercice.Id, idPageBack, ref idPageSuiv);
                if (result.IsSuccess)
                {
                    listeActivite.AddRange(result.Value);
                }
                else
                {
                    // Once this error is merged, br is no longer a success, which ends the loop,
                    // and nothing from the pages read so far is cached.
                    br.Merge(Data.BusinessResultHelper.CreateFrom<List<ActiviteAnalytiqueV1>>(result, BusinessErrorKindsGestionCom.ListeParamComptable.ActiviteInexistant));
                }
            }
            while (br.IsSuccess && !GuidHelper.IsNullOrEmpty(idPageSuiv));

            // The inner cache is created only after every page has loaded. It is registered under
            // the exercise key before it is filled, so the cache stored in the outer cache is the
            // one that receives the activities.
            if (br.IsSuccess)
            {
                var cacheAnalytiqueExercice = new Data.Cache<Data.EntityKey, ActiviteAnalytique>();
                ActiviteAnalytiqueCache.Add(Data.EntityKey.Create(criteres.Exercice), cacheAnalytiqueExercice);
                foreach (ActiviteAnalytiqueV1 act in listeActivite)
                {
                    ActiviteAnalytique d = TransformeActivite(act);
                    d.Decoupe = act.Decoupe;
                    cacheAnalytiqueExercice.Add(Data.EntityKey.Create(d), d);
                }
            }

            if (br.IsSuccess)
            {
                // The etalon list is requested by company id alone, but it is stored under the
                // exercise key. Each exercise that gets loaded therefore holds its own copy of the
                // same etalon list.
                var serviceSecuriteV1 = ServiceModel.ServiceProvider.Instance.GetService<IActiviteServiceV1>();
                var resultEtalon = serviceSecuriteV1.ChargerListeActivitesAnalytiquesEtalon(ExternalServicesHelper.ExternalContextV1, criteres.Societe.Id);
                if (resultEtalon.IsSuccess)
                {
                    var cacheAnalytiqueEtalonExercice = new Data.Cache<Data.EntityKey, ActiviteAnalytique>();
                    ActiviteAnalytiqueEtalonCache.Add(Data.EntityKey.Create(criteres.Exercice), cacheAnalytiqueEtalonExercice);
                    foreach (ActiviteAnalytiqueV1 act in resultEtalon.Value)
                    {
                        // Passing true sets EstActiviteEtalon, which is how etalon entries differ
                        // from company entries once both are merged in one result.
                        ActiviteAnalytique d = TransformeActivite(act, true);
                        cacheAnalytiqueEtalonExercice.Add(Data.EntityKey.Create(d), d);
                    }
                }
                else
                {
                    // If this fails, the company cache added above is taken out again, so a later
                    // call loads both lists anew.
                    ActiviteAnalytiqueCache.RemoveByTechnicalKey(Data.EntityKey.Create(criteres.Exercice));
                    // The error kind is the same one used for a failed page, so callers cannot
                    // tell from the kind which of the two loads failed.
                    br.Merge(Data.BusinessResultHelper.CreateFrom<List<ActiviteAnalytiqueV1>>(resultEtalon, BusinessErrorKindsGestionCom.ListeParamComptable.ActiviteInexistant));
                }
            }

            return br;
        }

        /// <summary>
        /// Donne le cache des activités analytiques de la société courante.
        /// </summary>
        /// <param name="criteres">Critères de recherche.</param>
        /// <returns>Le résultat d'exécution avec le cache des activités de la société demandée.</returns>
        private Data.BusinessResult<Data.Cache<Data.EntityKey, ActiviteAnalytique>> DonneCacheActiviteAnalytiqueSociete(CriteresListeActivitesAnalytiques criteres)
        {
            Data.BusinessResult<Data.Cache<Data.EntityKey, ActiviteAnalytique>> br = new Data.BusinessResult<Data.Cache<Data.EntityKey, ActiviteAnalytique>>();
            // Without the accounting licence, no service is called and no cache is touched. The
            // result carries only the licence error and no value.
            if (!Windows.UIContextBase<Common.InfosDossierUIContext>.DefaultContext.PossedeLicenceIsaCompta)
            {
                br.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee,
                    BusinessErrorResGestionCom.ListeParamComptable.ActiviteLicenceIsaComptaNonActivee);
            }
            else
            {
                Data.Cache<Data.EntityKey, ActiviteAnalytique> cacheActiviteAnalytique = null;

                // Si le cache pour la société demandée n'existe pas encore
                if (!ActiviteAnalytiqueCache.TryGetByTechnicalKey(Data.EntityKey.Create(criteres.Exercice), out cacheActiviteAnalytique))
                {
                    // On success, the cache stored by the load is read back under the same
                    // exercise key, so the code below works on the stored inner cache.
                    br.Merge(ChargeCacheActiviteSociete(criteres));
                    if (br.IsSuccess)
                    {
                        ActiviteAnalytiqueCache.TryGetByTechnicalKey(Data.EntityKey.Create(criteres.Exercice), out cacheActiviteAnalytique);
                    }
                }
                else
                {
                    br.Value = cacheActiviteAnalytique;
                }

                // The caller always gets a new cache, filled with the company activities and then,
                // if requested, the etalon ones. Changes made to it do not reach the stored
                // caches.
                if (br.IsSuccess && cacheActiviteAnalytique != null)
                {
                    br.Value = new Data.Cache<Data.EntityKey, ActiviteAnalytique>();
                    foreach (var activite in cacheActiviteAnalytique.Values)
                    {
                        br.Value.Add(Data.EntityKey.Create(activite), activite);
                    }

                    // The same variable is reused for the etalon lookup. If there is no etalon
                    // entry for the exercise, the result holds only the company activities.
                    if (criteres.ActivitesEtalon && ActiviteAnalytiqueEtalonCache.TryGetByTechnicalKey(Data.EntityKey.Create(criteres.Exercice), out cacheActiviteAnalytique))
                    {
                        foreach (var activiteEtalon in cacheActiviteAnalytique.Values)
                        {
                            br.Value.Add(Data.EntityKey.Create(activiteEtalon), activiteEtalon);
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Transforme une activité retournée par la couche service en activité UI.
        /// </summary>
        /// <param name="activiteV1">L'activité V1 renvoyée par les services. </param>
        /// <param name="estEtalon">Est ce que l'activité est une activité étalon</param>
        /// <returns>L'activitéanalytique</returns>
        private static ActiviteAnalytique TransformeActivite(ActiviteAnalytiqueV1 activiteV1, bool estEtalon = false)
        {
            // Maps the service record to the UI entity. The service's Code becomes Activite,
            // EntrepriseId becomes SocieteId and EstAffectable becomes EstActiviteAffectable.
            ActiviteAnalytique act = new ActiviteAnalytique
            {
                Activite = activiteV1.Code,
                Decoupe = activiteV1.Decoupe,
                Libelle = activiteV1.Libelle,
                SocieteId = activiteV1.EntrepriseId,
                ExerciceId = activiteV1.ExerciceId,
                EstActiviteEtalon = estEtalon,
                EstActiviteAffectable = activiteV1.EstAffectable,
            };

            return act;
        }

        /// <summary>
        /// Lire une activité analytique.
        /// </summary>
        /// <param name="activite">Les informations pour la recheche de
        /// l'activité analytique à lire.</param>
        /// <param name="criteres">Critères de recherche.</param>
        /// <returns>Null si les critères sont invalides.</returns>
        public Data.BusinessResult<ActiviteAnalytique> LireActiviteAnalytique(ActiviteAnalytique activite, CriteresListeActivitesAnalytiques criteres)
        {
            // Invalid criteria, or an activity with no code, return null rather than a failed
            // result, so callers must check for null before reading IsSuccess.
            if (criteres == null || criteres.Societe == null || GuidHelper.IsNullOrEmpty(criteres.Societe.Id) || criteres.Exercice == null || string.IsNullOrEmpty(criteres.Exercice.CodeExercice) || activite == null || string.IsNullOrEmpty(activite.Activite))
            {
                return null;
            }

            Data.BusinessResult<ActiviteAnalytique> br = new Data.BusinessResult<ActiviteAnalytique>();
            Data.BusinessResult<Data.Cache<Data.EntityKey, ActiviteAnalytique>> brCacheProduit = DonneCacheActiviteAnalytiqueSociete(criteres);
            br.Merge(brCacheProduit);
            if (brCacheProduit.IsSuccess)
            {
                ActiviteAnalytique responseActivite = null;
                // The key is built from the caller's instance, so the fields it uses must match
                // those of the cached entity. With ActivitesEtalon set, an etalon activity can
                // also be found here.
                if (brCacheProduit.Value.TryGetByTechnicalKey(Data.EntityKey.Create(activite), out responseActivite))
                {
                    br.Value = responseActivite;
                }
                else
                {
                    // A missing activity is reported as an error, with the requested code as the
                    // message argument; br.Value stays unset.
                    br.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.ActiviteInexistant,
                        BusinessErrorResGestionCom.ListeParamComptable.ActiviteInexistant,
                        activite.Activite);
                }
            }

            return br;
        }

        /// <summary>
        /// Lire la liste des activités analytiques.
        /// </summary>
        /// <param name="criteres">Critères de recherche.</param>
        /// <returns>Le résultat d'exécution.</returns>
        public Data.BusinessResult<List<ActiviteAnalytique>> LireListeActivitesAnalytiques(CriteresListeActivitesAnalytiques criteres)
        {
            // The same checks as LireActiviteAnalytique, without the activity check, and null is
            // also returned when they fail.
            if (criteres == null || criteres.Societe == null || GuidHelper.IsNullOrEmpty(criteres.Societe.Id) || criteres.Exercice == null || string.IsNullOrEmpty(criteres.Exercice.CodeExercice))
            {
                return null;
            }

            Data.BusinessResult<List<ActiviteAnalytique>> br = new Data.BusinessResult<List<ActiviteAnalytique>>();
            Data.BusinessResult<Data.Cache<Data.EntityKey, ActiviteAnalytique>> brCacheProduit = DonneCacheActiviteAnalytiqueSociete(criteres);
            br.Merge(brCacheProduit);
            if (brCacheProduit.IsSuccess)
            {
                // The list is copied from the fresh merged cache, so it holds the company
                // activities and, when requested, the etalon ones.
                br.Value = new List<ActiviteAnalytique>(brCacheProduit.Value.Values);
            }

            return br;
        }

        /// <summary>
        /// Réinitialiser les caches.
        /// </summary>
        public void ViderCaches()
        {
            // Both caches are emptied together. A later read then finds no company entry and
            // reloads both lists through ChargeCacheActiviteSociete.
            ActiviteAnalytiqueCache.Clear();
            ActiviteAnalytiqueEtalonCache.Clear();
        }

        #endregion Methods
    }
}
