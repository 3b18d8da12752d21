/*
 * Batches reference-data loading: UI caches register by entity type, one call fetches all their
 * data, and the result is dispatched back to them. AjouterRequeteCacheACharger must run before
 * ChargerDonneesRef. ChargerDonneesRef passes the type names to InternalChargerRequetesCacheListe,
 * walks the returned object's properties by reflection and hands each list or single value to the
 * first cache that accepts it. It then empties the registry whether or not the load succeeded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common
{
    public abstract class DataProviderGCBase<TSelf, TRequetesCache, TRequetesCacheListe> : DataProviderGCBase<TSelf, TRequetesCache>, IDataProviderGC
        where TSelf : DataProviderGCBase<TSelf, TRequetesCache, TRequetesCacheListe>, new()
        where TRequetesCacheListe : DonneesRefBase
		where TRequetesCache : RequetesCacheBase

    {
        /// <summary>
        /// Keyed by entity type so that each type is requested once; the registry belongs to the
        /// provider instance and is not synchronised.
        /// </summary>
        private Dictionary<Type, MIBEVIOAncServiceCacheBase> _dictionnaireChargementGroupe = new Dictionary<Type, MIBEVIOAncServiceCacheBase>();

        /// <summary>
        /// Collection des objets requêtes liste pour le chargement groupé des services
        /// </summary>
        protected Dictionary<Type, MIBEVIOAncServiceCacheBase> DictionnaireChargementGroupe
        {
            get
            {
                return _dictionnaireChargementGroupe;
            }
        }

        public DataProviderGCBase()
        {
        }

        public void ViderRequetesCacheListe()
        { 
            if (_dictionnaireChargementGroupe!=null)
            {
                _dictionnaireChargementGroupe.Clear();
            }
        }

        public void ChargerDonneesRef(out BusinessResult businessResult)
        {
            var listeIdService = new List<string>();
            businessResult = new BusinessResult();
            if (_dictionnaireChargementGroupe != null && _dictionnaireChargementGroupe.Count > 0)
            {
              var items = from item in _dictionnaireChargementGroupe
                          select item.Value.TypeEntite().Name;

                if (items.Any())
                {
                    listeIdService.AddRange(items);
                }

                if (listeIdService.Count > 0)  //Ne pas appeler le WS avec une liste vide.
                {
                    var donneesRef = InternalChargerRequetesCacheListe(listeIdService, out businessResult);

                    if (businessResult.IsSuccess && donneesRef != null)
                    {
                        AlimenterServiceUI(donneesRef);
                    }
                }
            }

            // The registry is cleared even after a failure or when it was empty, so every batch
            // starts fresh and any cache that still needs data must register again.
            ViderRequetesCacheListe();
        }


        private void AlimenterServiceUI(DonneesRefBase donneesRef)
        {

            // Public properties of the runtime type are read, so derived reference objects
            // contribute all their lists.
            var props = donneesRef.GetType().GetProperties();

            foreach (var prop in props)
            {
                var collection = prop.GetValue(donneesRef, null) as IList;

                if (collection != null)
                {
                    if (collection.Count > 0)
                    {
                        // Each non-empty list is offered to the list caches in registry order. The
                        // first cache whose AjouterListeAuCache returns true takes it and the rest
                        // are skipped. An empty list is offered to no cache.
                        foreach (var item in DictionnaireChargementGroupe)
                            if (item.Value is MIBEVIOServiceListeCacheBase)
                            {
                                if ((item.Value as MIBEVIOServiceListeCacheBase).AjouterListeAuCache(collection))
                                {
                                    break;
                                }
                            }
                    }
                }
                else
                {
                    // A nested DonneesRefBase is walked recursively; any other non-list value,
                    // null included, is offered to the entity caches in the same first-accepts
                    // way.
                    if (prop.GetValue(donneesRef, null) is DonneesRefBase)
                    {
                        AlimenterServiceUI(prop.GetValue(donneesRef, null) as DonneesRefBase);
                    }
                    else
                    {
                        foreach (var item in DictionnaireChargementGroupe)
                            if (item.Value is MIBEVIOServiceEntityCacheBase)
                            {
                                if ((item.Value as MIBEVIOServiceEntityCacheBase).AjouterElementAuCache(prop.GetValue(donneesRef, null)))
                                {
                                    break;
                                }
                            }
                    }
                }
            }
        }

        public void AjouterRequeteCacheACharger(MIBEVIOAncServiceCacheBase requeteCacheListe)
        {
            // Null requests, types with an empty name and types already registered are ignored, so
            // registering the same type twice before a load has no effect.
            if (requeteCacheListe != null &&
                !string.IsNullOrEmpty(requeteCacheListe.TypeEntite().Name) &&
                !DictionnaireChargementGroupe.Keys.Contains(requeteCacheListe.TypeEntite()))
            {
                DictionnaireChargementGroupe.Add(requeteCacheListe.TypeEntite(), requeteCacheListe);
            }

        }

        protected abstract TRequetesCacheListe InternalChargerRequetesCacheListe(List<string> listeIdService, out BusinessResult businessResult);
    }
}
