// Missing from the first commit, written from its callers (the carrier and representative lookups of this part): the lookup over
// a GC third party held by a filtered UI service; its items are the service's list for the lookup's parameters, a key gives the
// service's element. Choices no file shows: the filter panel and the add-new button are shown unless a lookup says otherwise.
using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public abstract class TiersGCLookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TUIService> : UICustomLookupModule<TSelf, TEntity, TView, TKey, TParams>
        where TEntity : class, ITiersGC
        where TView : EntityViewBase<TEntity>
        where TParams : class, ITiersGCLookupFilter, new()
        where TUIService : TiersGCUIService<TUIService, TKey, TEntity, TParams>, new()
    {
        /// <summary>Whether the lookup shows its filter panel.</summary>
        public virtual Visibility VisibiliteFiltre { get { return Visibility.Visible; } }

        /// <summary>Whether the lookup offers to add a new third party.</summary>
        public virtual Visibility BoutonAjoutNouveauTiersVisibilite { get { return Visibility.Visible; } }

        /// <summary>The label of the add-new entry.</summary>
        public abstract string TexteAjouterNouveauTiers { get; }

        /// <summary>The saved state of the lookup's window (the layout is saved per window and company).</summary>
        protected virtual EtatFenetre GetInfosEtatFenetre { get { return null; } }

        /// <summary>The UI service that holds the third parties.</summary>
        protected abstract TUIService GetUIService();

        /// <summary>The type of the proxy of the third party's entry screen.</summary>
        protected abstract Type GetUIFormProxyType();

        protected override IEnumerable<TEntity> LoadEntities()
        {
            BusinessResult br;
            var liste = GetUIService().DonnerListeFiltree(Params.Entity, out br);
            CheckBusinessResult(br);
            return liste;
        }

        protected override TEntity KeyToEntity(TKey key)
        {
            BusinessResult br;
            var element = GetUIService().DonnerElement(key, out br);
            CheckBusinessResult(br);
            return element;
        }
    }
}
