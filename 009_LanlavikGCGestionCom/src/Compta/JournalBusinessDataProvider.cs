namespace Lanlavik.GC.GestionCom.Compta
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Compta.External;
    using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Journaux;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.ExternalServices;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;

    /// <summary>
    /// Data provider for the Journal business entity.
    /// </summary>
    public class JournalBusinessDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// The default description for that component.
        /// </summary>
        public static readonly BusinessDataProviderDescription<JournalBusinessDataProvider> DefaultDescription = new BusinessDataProviderDescription<JournalBusinessDataProvider>(
            scope: ObjectScope.PerResolve);

        /// <summary>
        /// The description for the cache of Journal given the date.
        /// </summary>
        private static readonly CacheDescription<EntityKey, Cache<string, Journal>> _journalCacheDescription = new CacheDescription<EntityKey, Cache<string, Journal>>(
            scope: ObjectScope.PerResolve);

        /// <summary>
        /// The description for the cache of Journal given the date.
        /// </summary>
        private static readonly CacheDescription<EntityKey, Cache<string, Journal>> _journalEtalonCacheDescription = new CacheDescription<EntityKey, Cache<string, Journal>>(
            scope: ObjectScope.PerResolve);

        /// <summary>
        ///     The cache for the Journal givent the date.
        /// </summary>
        private Cache<EntityKey, Cache<string, Journal>> _journalCache
        {
            // Both journal caches are keyed by the fiscal year only, so a cached entry is reused
            // for any company asking about the same year until VideCaches clears it.
            get { return this.InstanceFor<Cache<EntityKey, Cache<string, Journal>>>(_journalCacheDescription); }
        }

        /// <summary>
        ///     The cache for the Journal givent the date.
        /// </summary>
        private Cache<EntityKey, Cache<string, Journal>> _journalEtalonCache
        {
            // Standard journals are cached under the same fiscal-year key as the regular journals,
            // which lets DonneCacheJournalSociete look both up with one key.
            get { return this.InstanceFor<Cache<EntityKey, Cache<string, Journal>>>(_journalEtalonCacheDescription); }
        }

        /// <summary>
        /// Charge la liste des journaux pour la société et le critère donnés.
        /// </summary>
        /// <param name="criteres">Les critères pour le chargement des journaux.</param>
        /// <returns>Le résultat métier de l'opération.</returns>
        private BusinessResult ChargeCacheJournalSociete(CriteresListeJournaux criteres)
        {
            // The wait status is shown here, before the blocking service calls, and nothing in
            // this method hides it again.
            Wait.ShowWaitStatus();
            BusinessResult businessResult = new BusinessResult();
            var result = ServiceProvider.Instance.GetService<IJournalServiceV1>().ChargerListeJournal(
                ExternalServicesHelper.ExternalContextV1,
                criteres.EntrepriseFacturanteId,
                criteres.Exercice.Id);
            if (result.IsSuccess)
            {
                // création du cache.
                Cache<string, Journal> cacheJournaux = new Cache<string, Journal>();
                // The per-year cache is registered before it is filled, so if a conversion or
                // duplicate code throws while the loop runs, a partly filled cache stays under
                // that key.
                _journalCache.Add(EntityKey.Create(criteres.Exercice), cacheJournaux);

                // on ajoute nos journaux dans le cache.
                foreach (JournalV1 journalV1 in result.Value)
                {
                    Journal journal = TransformeJournal(journalV1);

                    // Journal codes are the keys of the cache, so the service must return unique
                    // codes for one company and year, or the Add can fail on a duplicate.
                    cacheJournaux.Add(journal.Code, journal);
                }
            }
            else
            {
                businessResult.Merge(BusinessResultHelper.CreateFrom(result, BusinessErrorKindsGestionCom.ListeParamComptable.JournalInexistant));
            }

            // Standard journals are only fetched when the regular list loaded, so a failed first
            // call never leaves a standard cache without its regular counterpart.
            if (businessResult.IsSuccess)
            {
                var resultEtalon = ServiceProvider.Instance.GetService<IJournalServiceV1>()
                    .ChargerListeJournalEtalon(ExternalServicesHelper.ExternalContextV1, criteres.EntrepriseFacturanteId);
                if (resultEtalon.IsSuccess)
                {
                    // création du cache.
                    Cache<string, Journal> cacheJournauxEtalon = new Cache<string, Journal>();
                    _journalEtalonCache.Add(EntityKey.Create(criteres.Exercice), cacheJournauxEtalon);

                    // on ajoute nos journaux dans le cache.
                    foreach (JournalV1 journalV1 in resultEtalon.Value)
                    {
                        Journal journal = TransformeJournal(journalV1, true);

                        cacheJournauxEtalon.Add(journal.Code, journal);
                    }
                }
                else
                {
                    // If the regular list loaded but this call fails, the regular cache is taken
                    // out again, so a later request loads both lists anew.
                    _journalCache.RemoveByTechnicalKey(EntityKey.Create(criteres.Exercice));
                    businessResult.Merge(
                        BusinessResultHelper.CreateFrom(
                            resultEtalon,
                            BusinessErrorKindsGestionCom.ListeParamComptable.JournalInexistant));
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Obtient le cache des journaux pour les critères donnés.
        /// </summary>
        /// <param name="criteres">Les critères pour le chargement des journaux.</param>
        /// <returns>Le résultat métier de l'opération.</returns>
        private BusinessResult<Cache<string, Journal>> DonneCacheJournalSociete(CriteresListeJournaux criteres)
        {
            // A fresh result is built on every call, so callers get a new cache they may change
            // without touching the shared per-year cache.
            BusinessResult<Cache<string, Journal>> businessResult = new BusinessResult<Cache<string, Journal>>();

            // Journaux non valides si le dossier ne possède pas la licence ISACOMPTA
            if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeLicenceIsaCompta)
            {
                // Without the accounting licence no journals are returned at all, and no service
                // call is made.
                businessResult.AddError(
                    BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee,
                    BusinessErrorResGestionCom.ListeParamComptable.JournalLicenceIsaComptaNonActivee);
                return businessResult;
            }

            // Only a cache miss triggers a load; a year already cached is never refreshed here.
            if (!_journalCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out Cache<string, Journal> cacheJournaux))
            {
                businessResult.Merge(this.ChargeCacheJournalSociete(criteres));
                if (businessResult.IsSuccess)
                {
                    // A successful load always registers the cache under this key, so the second
                    // lookup finds the list just stored.
                    _journalCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cacheJournaux);
                }
            }

            // on retourne un cache qui ne contient pas les journaux filtrés de l'exercice ou de l'état mensuel
            if (businessResult.IsSuccess && cacheJournaux != null)
            {
                businessResult.Value = new Cache<string, Journal>();
                foreach (Journal journal in cacheJournaux.Values)
                {
                    businessResult.Value.Add(journal);                    
                }

                // Standard journals are merged only on request, and a regular journal keeps
                // priority: for example, if both lists hold code "VT", the regular "VT" is the one
                // returned.
                if (criteres.JournauxEtalon)
                {
                    // The out variable is reused here; from this point it holds the standard
                    // cache, not the regular one.
                    if (_journalEtalonCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cacheJournaux))
                    {
                        foreach (Journal journal in cacheJournaux.Values)
                        {
                            if (!businessResult.Value.ContainsByTechnicalKey(journal.Code))
                            {
                                businessResult.Value.Add(journal);
                            }
                        } 
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Transforme un journalV1 en journal.
        /// </summary>
        /// <param name="journalV1">Le journalV1 à transformer</param>
        /// <param name="estJournalEtalon">Flag indiquant si c'est un journal Etalon ou non.</param>
        /// <returns>Journal transformé</returns>
        private static Journal TransformeJournal(JournalV1 journalV1, bool estJournalEtalon = false)
        {
            Journal journal = new Journal();
            journal.Id = journalV1.Id;
            journal.Code = journalV1.Code;
            journal.Libelle = journalV1.Libelle;
            journal.EstMensuel = journalV1.EstMensuel;
            journal.SocieteId = journalV1.EntrepriseId;
            journal.ExerciceId = journalV1.ExerciceId;
            // The flag records which source a journal came from, because after merging, regular
            // and standard journals share one list.
            journal.EstJournalEtalon = estJournalEtalon;
            switch (journalV1.TypeJournal)
            {
                case TypeJournalV1.Achat:
                    journal.TypeJournal = TypeJournal.Achat;
                    break;
                case TypeJournalV1.Avis:
                    journal.TypeJournal = TypeJournal.Avis;
                    break;
                case TypeJournalV1.OD:
                    journal.TypeJournal = TypeJournal.OperationsDiverses;
                    break;
                case TypeJournalV1.Aucun:
                    journal.TypeJournal = TypeJournal.Aucun;
                    break;
                case TypeJournalV1.Bordereau:
                    journal.TypeJournal = TypeJournal.Bordereau;
                    break;
                case TypeJournalV1.Caisse:
                    journal.TypeJournal = TypeJournal.Caisse;
                    break;
                case TypeJournalV1.CPC:
                    journal.TypeJournal = TypeJournal.CPC;
                    break;
                case TypeJournalV1.Immobilisation:
                    journal.TypeJournal = TypeJournal.Immobilisation;
                    break;
                case TypeJournalV1.OperationCourante:
                    journal.TypeJournal = TypeJournal.OperationCourante;
                    break;
                case TypeJournalV1.PaimentTIP:
                    journal.TypeJournal = TypeJournal.PaimentTIP;
                    break;
                case TypeJournalV1.Relance:
                    journal.TypeJournal = TypeJournal.Relance;
                    break;
                case TypeJournalV1.Reapprovisionnement:
                    journal.TypeJournal = TypeJournal.Reapprovisionnement;
                    break;

                // Any type value not listed above, including ones added to the service later,
                // becomes Aucun rather than failing.
                default:
                    journal.TypeJournal = TypeJournal.Aucun;
                    break;
            }

            return journal;
        }

        /// <summary>
        /// Permet d'obtenir un journal à partir de son code pour l'entreprise et l'exercice concernés.
        /// </summary>
        /// <param name="journal">Le journal dont on tente d'obtenir les infos complètes.</param>
        /// <param name="criteres">Les critères de chargement des journaux.</param>
        /// <returns>Le résultat métier de l'opération contenant le journal s'il a pu être déterminé.</returns>
        public BusinessResult<Journal> LireJournal(Journal journal, CriteresListeJournaux criteres)
        {
            // Invalid criteria or a journal without a code give null rather than a result holding
            // an error, so callers must check for null.
            if (criteres == null || GuidHelper.IsNullOrEmpty(criteres.EntrepriseFacturanteId) || criteres.Exercice == null || string.IsNullOrEmpty(criteres.Exercice.CodeExercice)
                || journal == null || string.IsNullOrEmpty(journal.Code))
            {
                return null;
            }

            BusinessResult<Journal> businessResult = new BusinessResult<Journal>();
            BusinessResult<Cache<string, Journal>> cacheResult = this.DonneCacheJournalSociete(criteres);
            businessResult.Merge(cacheResult);
            if (cacheResult.IsSuccess)
            {
                // The search is by code only, and when standard journals are requested it also
                // finds standard journals that share no code with a regular one.
                if (cacheResult.Value.TryGetByTechnicalKey(journal.Code, out Journal result))
                {
                    businessResult.Value = result;
                }
                else
                {
                    // A missing code is reported as an error on the result, and Value stays unset.
                    businessResult.AddError(
                        BusinessErrorKindsGestionCom.ListeParamComptable.JournalInexistant,
                        BusinessErrorResGestionCom.ListeParamComptable.JournalInexistant, journal.Code);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Permet d'obtenir la liste des journaux pour l'entreprise et l'exercice concernés.
        /// </summary>
        /// <param name="criteres">Les critères de chargement des journaux.</param>
        /// <returns>Le résultat métier de l'opération contenant la liste des journaux.</returns>
        public BusinessResult<List<Journal>> LireListeJournaux(CriteresListeJournaux criteres)
        {
            // As in LireJournal, incomplete criteria give null rather than an error result.
            if (criteres == null || GuidHelper.IsNullOrEmpty(criteres.EntrepriseFacturanteId) || criteres.Exercice == null || string.IsNullOrEmpty(criteres.Exercice.CodeExercice))
            {
                return null;
            }

            BusinessResult<List<Journal>> businessResult = new BusinessResult<List<Journal>>();
            BusinessResult<Cache<string, Journal>> cacheResult = this.DonneCacheJournalSociete(criteres);
            businessResult.Merge(cacheResult);
            if (cacheResult.IsSuccess)
            {
                // The list is a copy, so callers may sort or change it without touching the cache.
                businessResult.Value = new List<Journal>(cacheResult.Value.Values);
            }

            return businessResult;
        }

        /// <summary>
        /// Vide les caches gérés par le BusinessDataProvider afin qu'il ne soit pas impacté par un changement de dossier ou d'année
        /// </summary>
        public void VideCaches()
        {
            // Both caches are cleared together so that a standard cache never outlives the regular
            // cache of the same year.
            _journalCache.Clear();
            _journalEtalonCache.Clear();
        }
    }
}
