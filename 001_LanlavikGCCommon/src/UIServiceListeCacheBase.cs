/*
 * Base for client services that cache a whole list of entities. DonnerListe loads the list once
 * through ChargerListe, adds it to Cache and marks State DataLoaded; after that it serves
 * Cache.Values until InvaliderListe resets it. DonnerListeVisible filters that list through the
 * visibility and unusability interfaces. ChargerElement answers single-key lookups from the loaded
 * list. AjouterDonneesRefACharger and AjouterListeAuCache let a data provider batch-load the list
 * and push it in. The loaded flag lives only in Cache.State.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe de base pour les services clients de consultation.
    /// </summary>
    /// <typeparam name="TSelf">Type du service.</typeparam>
    /// <typeparam name="TTechnicalKey">Type de la clé technique.</typeparam>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    public abstract partial class UIServiceListeCacheBase<TSelf, TTechnicalKey, TEntity>
        : UIAncServiceCacheBase<TSelf, TTechnicalKey, TEntity>, MIBEVIOServiceListeCacheBase, MIBEVIOAncServiceCacheBase
        where TSelf : UIServiceListeCacheBase<TSelf, TTechnicalKey, TEntity>, new()
        where TEntity : class
    {
        #region Cache

        /// <summary>
        /// The scope is read from the subclass's cache description.
        /// </summary>
        protected ObjectScope ScopeDuCache
        {
            get { return GetCacheDescription().Scope; }
        }

        /// <summary>
        /// This is a property over Cache.State, not a field, so any code that sets Cache.State
        /// directly changes it too.
        /// </summary>
        private bool _chargementListeEffectuee
        {
            get
            {
                return (Cache.State == CacheState.DataLoaded);
            }
            set
            {
                if (value)
                {
                    Cache.State = CacheState.DataLoaded;
                }
                else
                {
                    Cache.State = CacheState.NoData;
                }
            }
        }

        #endregion

        #region Constructeur

        public UIServiceListeCacheBase()
        {
        }

        #endregion

        #region Méthodes fonctionnelles

        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerable<TEntity> DonnerListe(out BusinessResult br)
        {
            if (!_chargementListeEffectuee)
            {
                var listeEntites = ChargerListe(out br);

                // On failure or a null list the cache is not marked loaded, so the next call tries
                // again, and br carries the failure.
                if (br.IsSuccess && listeEntites != null)
                {
                    Cache.Add(listeEntites);
                    _chargementListeEffectuee = true;
                }
            }
            else
            {
                // The list is already loaded, so the result is a new, empty BusinessResult.
                br = new BusinessResult();
            }

            // Returns the cache content rather than the list just loaded, so callers always see
            // what the cache holds.
            return Cache.Values;
        }

        public BusinessResult<IEnumerable<TEntity>> DonnerListe()
        {
            BusinessResult br;
            var r = new BusinessResult<IEnumerable<TEntity>> { Value = DonnerListe(out br) };
            r.Merge(br);
            return r;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IEnumerable<TEntity> DonnerListeVisible(out BusinessResult br)
        {
            var listeEntites = DonnerListe(out br);

            if (br.IsSuccess && listeEntites != null && listeEntites.Any())
            {
                // The filter is chosen from the first element's type only. Every element must
                // implement the interfaces the first one does, because the lambdas cast each
                // element.
                var unEntite = listeEntites.FirstOrDefault();

                if (unEntite is IVisibiliteEntite)
                {
                    if (unEntite is IInutilisableEntite)
                    {
                        // Keeps an entity only when Visibilite is true and Inutilisable is false.
                        // For example, visible but unusable is dropped, and visible and usable is
                        // kept.
                        return listeEntites.Where(uneEntiteVisible => ((IVisibiliteEntite)uneEntiteVisible).Visibilite && !((IInutilisableEntite)uneEntiteVisible).Inutilisable);
                    }

                    return listeEntites.Where(uneEntiteVisible => ((IVisibiliteEntite)uneEntiteVisible).Visibilite);
                }
                if (unEntite is IInutilisableEntite)
                {
                    return listeEntites.Where(uneEntiteVisible => !((IInutilisableEntite)uneEntiteVisible).Inutilisable);
                }
                return listeEntites;
            }

            // Empty or failed results are returned unfiltered.
            return listeEntites;
        }

        public virtual BusinessResult<IEnumerable<TEntity>> DonnerListeVisible()
        {
            BusinessResult br;
            var r = new BusinessResult<IEnumerable<TEntity>> { Value = DonnerListeVisible(out br) };
            r.Merge(br);
            return r;
        }

        protected override TEntity ChargerElement(TTechnicalKey key, out BusinessResult br)
        {
            br = new BusinessResult();
            // Loads the full list if it is not loaded yet, then looks up the key in the cache.
            DonnerListe(out br);

            var entity = default(TEntity);

            // If the load fails, entity stays at its default (null).
            if (br.IsSuccess)
            {
                Cache.TryGetByTechnicalKey(key, out entity);
            }

            return entity;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual IEnumerable<TEntity> ChargerListe(out BusinessResult br)
        {
            // Adapts the result-returning ChargerListe() to the out-parameter form. Value is
            // returned even on failure, and DonnerListe then does not cache it.
            var result = ChargerListe();
            br = new BusinessResult();
            br.Merge(result);
            return result.Value ;
        }

        public virtual void InvaliderListe()
        {
            Cache.Clear();
            // Clearing the flag makes the next DonnerListe reload and lets
            // AjouterDonneesRefACharger queue this service again.
            _chargementListeEffectuee = false;
        }

        /// <summary>
        /// A subclass returns true to keep its list out of data-provider batch loading.
        /// </summary>
        protected virtual bool EstServiceInterop()
        {
            return false;
        }

        public void AjouterDonneesRefACharger(IDataProviderGC dataProvider)
        {
            // The service is queued only when it is not interop and its list is not loaded yet.
            if (!EstServiceInterop() && !_chargementListeEffectuee)
            {
                dataProvider.AjouterRequeteCacheACharger(this);
            }
        }

        public bool AjouterListeAuCache(IList liste)
        {
            // The cast yields null when the list is not an IList<TEntity>, for example a list of
            // object.
            var listeAAjouter = liste as IList<TEntity>;

            // Returns false for an empty or mismatched list. When the list is already loaded, the
            // data is ignored but true is still returned.
            if (liste.Count != 0 && listeAAjouter != null)
            {
                if (!_chargementListeEffectuee)
                {
                    Cache.Add(listeAAjouter);
                    _chargementListeEffectuee = true;
                }

                return true;
            }

            return false;
        }
        #endregion
    }
}
