using System.Linq;
using System;
using System.Collections.Generic;
using Lanlavik.Compta.External.ComptaAnalytique.UtilisationInterrogationComptabilite;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Plans;
using Lanlavik.Data;
using Lanlavik.GC.Common.ExternalEntities;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Compta.Entities.ComptaMat;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common.ExternalServices;
using static Lanlavik.GuidHelper;
using Entities = Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIContracts;

namespace Lanlavik.GC.GestionCom.Compta
{


    public partial class ComptesBusinessDataProvider : BusinessDataProviderBase
    {
        public new static readonly BusinessDataProviderDescription<ComptesBusinessDataProvider> DefaultDescription =
            new BusinessDataProviderDescription<ComptesBusinessDataProvider>(Scope);



        /// <summary>
        /// Obtient la portée de l'objet.
        /// </summary>
        protected new static Lanlavik.ComponentModel.ObjectScope Scope { get { return Lanlavik.ComponentModel.ObjectScope.Application; } }

        /// <summary>
        /// Description du cache des comptes.
        /// </summary>
        private static readonly CacheDescription<EntityKey, Cache<EntityKey, Compte>> _compteCacheDescription = new CacheDescription<EntityKey, Cache<EntityKey, Compte>>(Scope);

        /// <summary>
        /// Description du cache des comptes ID.
        /// </summary>
        private static readonly CacheDescription<EntityKey, Cache<Guid, Compte>> _compteIdCacheDescription = new CacheDescription<EntityKey, Cache<Guid, Compte>>(Scope);

        /// <summary>
        /// Description du cache des comptes étalon.
        /// </summary>
        private static readonly CacheDescription<EntityKey, Cache<EntityKey, Compte>> _compteEtalonCacheDescription = new CacheDescription<EntityKey, Cache<EntityKey, Compte>>(Scope);

        /// <summary>
        /// Description du cache des comptes étalon ID.
        /// </summary>
        private static readonly CacheDescription<EntityKey, Cache<Guid, Compte>> _compteEtalonIdCacheDescription = new CacheDescription<EntityKey, Cache<Guid, Compte>>(Scope);



        /// <summary>
        /// Obtient le cache contenant les listes des comptes par société et par exercice.
        /// </summary>
        private Cache<EntityKey, Cache<EntityKey, Compte>> _compteCache
        {
            get { return InstanceFor(_compteCacheDescription); }
        }

        /// <summary>
        /// Obtient le cache contenant les listes des comptes ID par société et par exercice.
        /// </summary>
        private Cache<EntityKey, Cache<Guid, Compte>> _compteIdCache
        {
            get { return InstanceFor(_compteIdCacheDescription); }
        }

        /// <summary>
        /// Obtient le cache contenant les listes des comptes étalon par société et par exercice.
        /// </summary>
        private Cache<EntityKey, Cache<EntityKey, Compte>> _compteEtalonCache
        {
            get { return InstanceFor(_compteEtalonCacheDescription); }
        }

        /// <summary>
        /// Obtient le cache contenant les listes des comptes ID étalon par société et par exercice.
        /// </summary>
        private Cache<EntityKey, Cache<Guid, Compte>> _compteEtalonIdCache
        {
            get { return InstanceFor(_compteEtalonIdCacheDescription); }
        }



        /// <summary>
        /// Charge le cache des comptes société si il n'est pas déjà rempli.
        /// </summary>
        /// <param name="criteres">Critères (société et exercice à traiter).</param>
        /// <returns>le résultat du traitement.</returns>
        private BusinessResult ChargeCacheCompteSociete(CriteresListeComptes criteres)
        {
            // Mise à jour du statut de traitement
            Wait.ShowWaitStatus();

            var businessResult = new BusinessResult();
            Guid? compteLu = null;
            var numerosComptes = new List<CompteV1>();
            do
            {
                // Pagination cursor: each call sends the last id returned by the previous page and
                // receives the next one through compteLu. Loading stops on the first error or when
                // the service returns a null or empty id.
                Guid? lastId = compteLu;
                Lanlavik.Data.SimpleBusinessResultV2<List<CompteV1>> resultat =
                    ServiceModel.ServiceProvider.Instance.GetService<ICompteServiceV1>().ChargerListeComptesParPage(
                    ExternalServicesHelper.ExternalContextV1, criteres.Societe.Id, criteres.Exercice.Id, lastId, out compteLu);

                if (resultat.IsSuccess)
                {
                    numerosComptes.AddRange(resultat.Value);
                }
                else
                {
                    businessResult.Merge(resultat.CreateFrom(BusinessErrorKindsGestionCom.ListeParamComptable.CompteInexistant));
                }

            }
            while (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(compteLu));


            if (businessResult.IsSuccess)
            {
                var cacheCompteId = new Cache<EntityKey, Compte>();
                var cacheCompte = new Cache<Guid, Compte>();

                // Both caches are keyed only by the fiscal year's EntityKey, not by the company.
                // The two are registered before they are filled, so they always hold the same set
                // of accounts.
                _compteCache.Add(EntityKey.Create(criteres.Exercice), cacheCompteId);
                _compteIdCache.Add(EntityKey.Create(criteres.Exercice), cacheCompte);

                foreach (var compteV1 in numerosComptes)
                {
                    // CodeExercice must be a numeric string, because Convert.ToInt32 throws on any
                    // other text. A null value gives 0.
                    Compte compte = TransformeCompte(compteV1, Convert.ToInt32(criteres.Exercice.CodeExercice));
                    cacheCompteId.Add(EntityKey.Create(compte), compte);
                    cacheCompte.Add(compteV1.Id, compte);
                }
            }
            // Standard accounts are loaded only after the company accounts succeeded. Their loop
            // works like the company-account loop but does not filter by fiscal year.
            if (businessResult.IsSuccess)
            {
                Guid? compteEtalonLu = null;
                var numerosComptesEtalon = new List<CompteV1>();
                do
                {
                    Guid? lastId = compteEtalonLu;
                    Lanlavik.Data.SimpleBusinessResultV2<List<CompteV1>> resultat =
                        ServiceModel.ServiceProvider.Instance.GetService<ICompteServiceV1>().ChargerListeComptesEtalonParPage(
                        ExternalServicesHelper.ExternalContextV1, criteres.Societe.Id, lastId, out compteEtalonLu);

                    if (resultat.IsSuccess)
                    {
                        numerosComptesEtalon.AddRange(resultat.Value);
                    }
                    else
                    {
                        // The company accounts cached above are taken out again, so a later call
                        // loads both lists anew.
                        _compteCache.RemoveByTechnicalKey(EntityKey.Create(criteres.Exercice));
                        _compteIdCache.RemoveByTechnicalKey(EntityKey.Create(criteres.Exercice));
                        businessResult.Merge(resultat.CreateFrom(BusinessErrorKindsGestionCom.ListeParamComptable.CompteInexistant));
                    }

                }
                while (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(compteEtalonLu));

                if (businessResult.IsSuccess)
                {
                    var cacheCompteEtalonId = new Cache<EntityKey, Compte>();
                    var cacheCompteEtalon = new Cache<Guid, Compte>();

                    _compteEtalonCache.Add(EntityKey.Create(criteres.Exercice), cacheCompteEtalonId);
                    _compteEtalonIdCache.Add(EntityKey.Create(criteres.Exercice), cacheCompteEtalon);

                    foreach (var compteV1 in numerosComptesEtalon)
                    {
                        // Standard accounts are tagged with EstCompteEtalon = true and stored in
                        // their own caches under the same fiscal-year key.
                        Compte compte = TransformeCompte(compteV1, Convert.ToInt32(criteres.Exercice.CodeExercice), true);
                        cacheCompteEtalonId.Add(EntityKey.Create(compte), compte);
                        cacheCompteEtalon.Add(compteV1.Id, compte);
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Obtient le cache de la société spécifiée (en fonction des critères).
        /// </summary>
        /// <param name="criteres">Critères.</param>
        /// <returns>Le cache des comptes de la société.</returns>
        private BusinessResult<Cache<EntityKey, Compte>> DonneCacheCompteSociete(CriteresListeComptes criteres)
        {
            var businessResult = new BusinessResult<Cache<EntityKey, Compte>>();

            // Si la société n'est pas fixée, on retourne null : en UI, on verra alors "Veuillez fixer la société"
            if (criteres.Societe == null)
            {
                // Returns null rather than an empty result. Callers must check for null before
                // they read IsSuccess.
                return null;
            }

            BusinessResult<Cache<EntityKey, Compte>> cacheComptes = DonnerCacheCompteSocieteSansControle(criteres);
            businessResult.Merge(cacheComptes);

            if (businessResult.IsSuccess && cacheComptes.Value != null)
            {
                Cache<EntityKey, Compte> cache = cacheComptes.Value;
                // The caller receives a new filtered copy, so adding to it never changes the
                // shared cache.
                businessResult.Value = new Cache<EntityKey, Compte>();

                //Teste si il n'y a pas de filtre sur les comptes
                if (EstCritereSansFiltre(criteres))
                {
                    foreach (var compte in cache.Values)
                    {
                        businessResult.Value.Add(EntityKey.Create(compte), compte);
                    }
                }
                else
                {
                    foreach (Compte compteV1 in cache.Values.Where(comptev1 => TesterAppartenanceCompteATypeCompte(criteres.TypeCompte, comptev1.TypeCompte)).OrderBy(comptev1 => comptev1.NumeroCompte))
                    {
                        BusinessResult<bool> estAppartenanceIntervalle = TesterAppartenanceCompteAIntervalle(criteres.IntervalleCompte, compteV1.NumeroCompte);
                        businessResult.Merge(estAppartenanceIntervalle);
                        // The first interval error stops filtering. Accounts added before the
                        // error stay in Value.
                        if (!businessResult.IsSuccess)
                        {
                            break;
                        }
                        if (estAppartenanceIntervalle.Value)
                        {
                            businessResult.Value.Add(EntityKey.Create(compteV1), compteV1);
                        }
                    }
                }
                // Standard accounts are appended only if they are already cached, since this step
                // never triggers a load. They are filtered the same way, and their keys must not
                // collide with company account keys or Add may fail.
                if (criteres.ComptesEtalon && _compteEtalonCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cache))
                {
                    foreach (var compteEtalon in cache.Values.Where(comptev1 => TesterAppartenanceCompteATypeCompte(criteres.TypeCompte, comptev1.TypeCompte)).OrderBy(comptev1 => comptev1.NumeroCompte))
                    {
                        BusinessResult<bool> estAppartenanceIntervalle = TesterAppartenanceCompteAIntervalle(criteres.IntervalleCompte, compteEtalon.NumeroCompte);
                        businessResult.Merge(estAppartenanceIntervalle);
                        if (!businessResult.IsSuccess)
                        {
                            break;
                        }
                        if (estAppartenanceIntervalle.Value)
                        {
                            businessResult.Value.Add(EntityKey.Create(compteEtalon), compteEtalon);
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Retourne si les critères indiquent qu'il n'y a pas de filtre sur les comptes à retourner.
        /// </summary>
        /// <param name="criteres">Les critères dont on souhaite connaître la signification.</param>
        private static bool EstCritereSansFiltre(CriteresListeComptes criteres)
        {
            // TypeCompte is a flags enum, and "no filter" means all three account families are
            // requested together.
            return criteres.IntervalleCompte == IntervalleCompteEnum.Tout &&
                criteres.TypeCompte.HasFlag(TypeCompte.ge) &&
                criteres.TypeCompte.HasFlag(TypeCompte.CompteTiersClient) &&
                criteres.TypeCompte.HasFlag(TypeCompte.CompteTiersFournisseur);
        }
        private static bool TesterAppartenanceCompteATypeCompte(TypeCompte typeCompteCriteres, TypeCompte typeCompteATester)
        {
            // ToutesCompta matches every account type, including a type left at its default by
            // TransformeCompte. The bitwise test below would reject such an account.
            if (typeCompteCriteres == TypeCompte.ToutesCompta)
            {
                return true;
            }

            return (typeCompteCriteres & typeCompteATester) != 0;
        }
        /// <summary>
        /// Obtient le cache de la société spécifiée (en fonction des critères).
        /// </summary>
        /// <param name="criteres">Critères.</param>
        /// <returns>Le cache des comptes ID de la société.</returns>
        private BusinessResult<Cache<Guid, Compte>> DonneCacheCompteIdSociete(CriteresListeComptes criteres)
        {
            var businessResult = new BusinessResult<Cache<Guid, Compte>>();

            // Without the accounting licence, an error is returned and no service call is made.
            if (!Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeLicenceIsaCompta)
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee,
                                        BusinessErrorResGestionCom.ListeParamComptable.CompteLicenceIsaComptaNonActivee);
                return businessResult;
            }

            // Si la société n'est pas fixée, on retourne null : en UI, on verra alors "Veuillez fixer la société"
            if (criteres.Societe == null)
            {
                return null;
            }

            Cache<Guid, Compte> cache;
            if (!_compteIdCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cache))
            {
                businessResult.Merge(ChargeCacheCompteSociete(criteres));
                // Value stays null when loading fails, and the standard-account merge below then
                // dereferences it.
                if (businessResult.IsSuccess && _compteIdCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cache))
                {
                    businessResult.Value = cache;
                }
            }
            else
            {
                businessResult.Value = cache;
            }
            if (criteres.ComptesEtalon && _compteEtalonIdCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cache))
            {
                // Standard accounts are added to a new copy of the company accounts, so the
                // shared cache is never changed.
                var cacheFusionne = new Cache<Guid, Compte>();
                foreach (var compteId in businessResult.Value.TechnicalKeys)
                {
                    cacheFusionne.Add(compteId, businessResult.Value.GetByTechnicalKey(compteId));
                }
                foreach (var entityKey in cache.TechnicalKeys)
                {
                    cacheFusionne.Add(entityKey, cache.GetByTechnicalKey(entityKey));
                }
                businessResult.Value = cacheFusionne;
            }
            return businessResult;
        }

        /// <summary>
        /// Transforme un type compte Ip en type compte GC
        /// </summary>
        /// <param name="compteV1">Le compte sous format service.</param>
        /// <returns>Le compte sous format GC.</returns>
        private static Compte TransformeCompte(CompteV1 compteV1, int codeExercice, bool estEtalon = false)
        {
            var compte = new Compte();
            compte.NumeroCompte = compteV1.Numero;
            compte.Societe = compteV1.EntrepriseId;
            compte.Exercice = codeExercice;
            compte.EstCompteEtalon = estEtalon;

            compte.Identification = new IdentificationCompte { CodeAlpha = compteV1.CodeAlpha, Libelle = compteV1.Libelle, EstAccesColonneTVA = compteV1.EstAccesColonneTVA };

            // Only these three service types are mapped. Any other TypeCompteV1 value leaves
            // TypeCompte at its default.
            switch (compteV1.TypeCompte)
            {

                case TypeCompteV1.TiersClient:
                    compte.TypeCompte = TypeCompte.CompteTiersClient;
                    break;
                case TypeCompteV1.TiersFournisseur:
                    compte.TypeCompte = TypeCompte.CompteTiersFournisseur;
                    break;
                case TypeCompteV1.NonDefini:
                    compte.TypeCompte = TypeCompte.ge;
                    break;
            }

            return compte;
        }

        /// <summary>
        /// Donne le cache de la société spécifiée (en fonction des critères) sans filtrer les comptes.
        /// </summary>
        /// <param name="criteres">Critères.</param>
        /// <returns>Le cache des comptes de la société.</returns>
        private BusinessResult<Cache<EntityKey, Compte>> DonnerCacheCompteSocieteSansControle(CriteresListeComptes criteres)
        {
            var businessResult = new BusinessResult<Cache<EntityKey, Compte>>();

            if (!Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeLicenceIsaCompta)
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee,
                                        BusinessErrorResGestionCom.ListeParamComptable.CompteLicenceIsaComptaNonActivee);
                return businessResult;
            }

            Cache<EntityKey, Compte> cache = null;
            if (!_compteCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cache))
            {
                businessResult.Merge(ChargeCacheCompteSociete(criteres));
                if (businessResult.IsSuccess)
                {
                    // Re-reads the cache just filled by ChargeCacheCompteSociete. Value is set
                    // only when an entry is found.
                    _compteCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cache);
                }
            }

            if (businessResult.IsSuccess && cache != null)
            {
                businessResult.Value = cache;
            }
            return businessResult;
        }

        /// <summary>
        /// Lit un compte dans un cache donné, en contrôlant son type et son appartenance à l'intervalle des critères.
        /// </summary>
        /// <param name="cache">Cache à utiliser pour la recherche du compte.</param>
        /// <param name="compte">Compte à rechercher.</param>
        /// <param name="criteres">Critères de recherche (type de compte et intervalle).</param>
        /// <returns>Le résultat de l'opération et les entités retournées par ce service.</returns>
        private BusinessResult<Compte> LireCompteDansCacheAvecControle(Cache<EntityKey, Compte> cache, Compte compte, CriteresListeComptes criteres)
        {
            var businessResult = new BusinessResult<Compte>();
            Compte compteLu = null;
            // Returns a success with a null Value, not an error, when the account is missing, has
            // another type or lies outside the interval.
            if (cache.TryGetByTechnicalKey(EntityKey.Create(compte), out compteLu))
            {
                if (TesterAppartenanceCompteATypeCompte(criteres.TypeCompte, compteLu.TypeCompte))
                {
                    BusinessResult<bool> intervalleValide = TesterAppartenanceCompteAIntervalle(criteres.IntervalleCompte, compteLu.NumeroCompte);
                    businessResult.Merge(intervalleValide);

                    if (businessResult.IsSuccess && intervalleValide.Value)
                    {
                        businessResult.Value = compteLu;
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Test si un compte de cumul appartient à un intervalle donné.
        /// </summary>
        /// <param name="intervalle">intervalle.</param>
        /// <param name="compteATester">compte à tester.</param>
        /// <returns>True si le compte est appartent à l'intervalle, False sinon.</returns>
        public BusinessResult<bool> TesterAppartenanceCompteAIntervalle(IntervalleCompteEnum intervalle, string compteATester)
        {
            var businessResultat = new BusinessResult<bool>();
            if (IntervalleCompteEnum.Tout == intervalle)
            {
                businessResultat.Value = true;
                return businessResultat;
            }

            // The pattern matches any character that is not an ASCII digit.
            var documentFormRegex = new System.Text.RegularExpressions.Regex("[^0123456789]");
            string compteTravail;
            if (documentFormRegex.IsMatch(compteATester))
            {
                compteTravail = documentFormRegex.Replace(compteATester, "0");
            }
            else
            {
                compteTravail = compteATester;
            }
            // Account numbers are compared as strings, so each one is first brought to a fixed
            // 10-character width. Any non-digit becomes '0' and the right side is padded with '0'.
            // For example "411AB" becomes "4110000000" and "401" becomes "4010000000". Interval
            // bounds are then compared ordinally against these padded values.
            compteTravail = compteTravail.Trim().PadRight(10, '0');

            var businessResultatIntervalleCompte = InstanceFor(IntervalleCompteUIService.DefaultDescription).ChargerDictionnaire(intervalle);
            businessResultat.Merge(businessResultatIntervalleCompte);
            if (businessResultat.IsSuccess)
            {
                var dicoIntervalles = businessResultatIntervalleCompte.Value;
                if (dicoIntervalles != null)
                {
                    if (dicoIntervalles.Count == 0)
                    {
                        businessResultat.Value = true;
                    }
                    else
                    {
                        // An account is inside when it lies between the key and the value of at
                        // least one dictionary entry, both bounds included. An empty dictionary
                        // accepts every account, while a null dictionary rejects every account.
                        businessResultat.Value = dicoIntervalles.Any(d => String.Compare(compteTravail, d.Key, StringComparison.OrdinalIgnoreCase) >= 0 && String.Compare(compteTravail, d.Value, StringComparison.OrdinalIgnoreCase) <= 0);
                    }
                }
                else
                {
                    businessResultat.Value = false;
                }
            }

            return businessResultat;
        }

        /// <summary>
        /// Lit un compte de cumul dans un site unique (ou dont le site est déjà fixé dans les critères).
        /// </summary>
        /// <param name="compte">Le compte à lire.</param>
        /// <param name="criteres">Les critères de lecture (société, exercice, type de compte).</param>
        /// <returns>Le résultat de l'opération et les entités retournées par ce service.</returns>
        public BusinessResult<Compte> LireCompte(Compte compte, CriteresListeComptes criteres, bool estControleExistanceCompte)
        {
            var businessResult = new BusinessResult<Compte>();

            // Si le compte fourni n'est pas valide, ou si la société n'est pas fixée
            if ((compte == null) || (GuidHelper.IsNullOrEmpty(compte.Societe))
                                 || (string.IsNullOrEmpty(compte.NumeroCompte)) || (compte.Exercice == 0)
                                 || (criteres.Societe == null))
            {
                return businessResult;
            }

            // When the fiscal year is known only by its code, the full year is resolved first. The
            // lookup replaces criteres.Exercice, which changes the caller's object.
            if (GuidHelper.IsNullOrEmpty(criteres.Exercice.Id) && GuidHelper.IsNullOrEmpty(criteres.Exercice.SocieteId) && !criteres.Exercice.CodeExercice.IsNullOrEmpty())
            {
                var businessresultExercice = InstanceFor(Lanlavik.GC.Common.ExoComptaSocieUIService.DefaultDescription).DonnerExerciceParCodeExerciceEtEntrepriseFacturante(criteres.Exercice.CodeExercice, criteres.Societe.Id);
                businessResult.Merge(businessresultExercice);
                if (businessResult.IsSuccess)
                {
                    criteres.Exercice = businessresultExercice.Value;
                }
            }
            var cacheComptes = DonnerCacheCompteSocieteSansControle(criteres);
            businessResult.Merge(cacheComptes);
            if (businessResult.IsSuccess)
            {
                var resultGestQuantifie = LireCompteDansCacheAvecControle(cacheComptes.Value, compte, criteres);
                businessResult.Merge(resultGestQuantifie);
                if (businessResult.IsSuccess)
                {
                    if (resultGestQuantifie.Value != null)
                    {
                        businessResult.Value = resultGestQuantifie.Value;
                    }
                    else
                    {
                        // The standard accounts are searched only when the company account was not
                        // found or did not pass the filters.
                        var resultatEtalon = LireCompteEtalon(compte, criteres);
                        businessResult.Merge(resultatEtalon);
                        if (resultatEtalon.IsSuccess && resultatEtalon.Value != null)
                        {
                            businessResult.Value = resultatEtalon.Value;
                        }
                    }

                }
                // An existence error is raised only when it is requested and neither cache
                // returned an account.
                if (businessResult.IsSuccess && estControleExistanceCompte && businessResult.Value == null)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.CompteInexistant,
                                    BusinessErrorResGestionCom.ListeParamComptable.CompteInexistant, compte.NumeroCompte);
                }
            }

            return businessResult;
        }

        private BusinessResult<Compte> LireCompteEtalon(Compte compte, CriteresListeComptes criteres)
        {
            var businessResult = new BusinessResult<Compte>();
            Cache<EntityKey, Compte> cacheCompteEtalon;
            if (criteres.ComptesEtalon && _compteEtalonCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out cacheCompteEtalon))
            {
                var resultatEtalon = LireCompteDansCacheAvecControle(cacheCompteEtalon, compte, criteres);
                businessResult.Merge(resultatEtalon);
                // LireCompteEtalon returns an empty success when ComptesEtalon is off or the
                // standard cache was never loaded.
                if (resultatEtalon.Value != null)
                {
                    businessResult.Value = resultatEtalon.Value;
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Lit un compte de son Id dans un site unique (ou dont le site est déjà fixé dans les critères).
        /// </summary>
        /// <param name="compteId">L'identifiant du compte à lire.</param>
        /// <param name="criteres">Les critères de lecture (société, exercice, type de compte).</param>
        /// <returns>Le résultat de l'opération et les entités retournées par ce service.</returns>
        public BusinessResult<Compte> LireCompteId(Guid compteId, CriteresListeComptes criteres)
        {
            var businessResult = new BusinessResult<Compte>();

            // Si le compte fourni n'est pas valide, ou si la société n'est pas fixée
            if ((criteres == null)
                || (criteres.Societe == null)
                || (GuidHelper.IsNullOrEmpty(compteId)))
            {
                // Returns null on invalid input, unlike LireCompte, which returns an empty result
                // in that case.
                return null;
            }

            var cacheComptes = DonneCacheCompteIdSociete(criteres);
            businessResult.Merge(cacheComptes);
            if (businessResult.IsSuccess && cacheComptes.Value != null)
            {
                Compte compte = null;
                if (cacheComptes.Value.TryGetByTechnicalKey(compteId, out compte))
                {
                    businessResult.Value = compte;
                }
                else
                {
                    // Unlike LireCompte, a missing id is always reported as an error.
                    businessResult.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.CompteInexistant,
                                    BusinessErrorResGestionCom.ListeParamComptable.CompteInexistant);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Lit les comptes de cumul dans un site unique (ou dont le site est déjà fixé dans les critères).
        /// </summary>
        /// <param name="criteres">Les critères de lecture (société, exercice, type de compte).</param>
        /// <returns>Le résultat de l'opération et les entités retournées par ce service.</returns>
        public BusinessResult<List<Compte>> LireListeComptes(CriteresListeComptes criteres)
        {
            if ((criteres == null)
                || (criteres.Societe == null) || (GuidHelper.IsNullOrEmpty(criteres.Societe.Id))
                || (criteres.Exercice == null) || (String.IsNullOrEmpty(criteres.Exercice.CodeExercice)))
            {
                // Returns null on invalid criteria, so callers must test for null first.
                return null;
            }

            var businessResult = new BusinessResult<List<Compte>>();
            Lanlavik.Data.BusinessResult<Cache<EntityKey, Compte>> bResultCache = DonneCacheCompteSociete(criteres);
            businessResult.Merge(bResultCache);
            if (bResultCache.IsSuccess)
            {
                // This assumes Value is set after a successful result. When the load succeeds but
                // no cache is found, Value stays null.
                businessResult.Value = new List<Compte>(bResultCache.Value.Values);
            }

            return businessResult;
        }

        /// <summary>
        /// Vide tous les caches.
        /// </summary>
        public void VideCaches()
        {
            // The four caches are cleared together so the key and id views stay consistent. The
            // next read reloads from the service.
            _compteCache.Clear();
            _compteIdCache.Clear();
            _compteEtalonCache.Clear();
            _compteEtalonIdCache.Clear();
        }

        /// <summary>
        /// Teste si le compte est présent dans le dossier et le plan en cours.
        /// </summary>
        /// <param name="codeCompte">Le code du compte à tester.</param>
        /// <param name="criteres">Les critères pour accéder au compte.</param>
        /// <returns>True si le code compte existe, False sinon.</returns>
        public BusinessResult<bool> ExisteCompte(string codeCompte, CriteresListeComptes criteres)
        {
            var businessResult = new BusinessResult<bool>();

            var cacheCompte = DonneCacheCompteIdSociete(criteres);
            if (cacheCompte == null)
            {
                return businessResult;
            }
            businessResult.Merge(cacheCompte);
            if (businessResult.IsSuccess)
            {
                // The number comparison is exact and case-sensitive. Standard accounts are
                // included only when criteres.ComptesEtalon is set.
                businessResult.Value = cacheCompte.Value.Values.Any(c => c.NumeroCompte.Equals(codeCompte, StringComparison.Ordinal));
            }
            return businessResult;
        }
    }
}
