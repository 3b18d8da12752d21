using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common.Lookup
{
    /// <summary>
    /// The search parameter of the window-state lookup: a window state whose window (FenetreId) gives the states
    /// shown (the source's Initialize handler sets it).
    /// </summary>
    public class EtatFenetreLookupParams
    {
        public EtatFenetre EtatFenetre { get; set; }
    }

    /// <summary>
    /// Lookup over the saved states (layouts, filters) of one window, read through the hosted IEtatFenetreService;
    /// a state is chosen by its id.
    /// </summary>
    public class EtatFenetreLookupModule : UICustomLookupModule<EtatFenetreLookupModule, EtatFenetre, EntityViewBase<EtatFenetre>, Guid,
        EtatFenetreLookupParams, EntityViewBase<EtatFenetreLookupParams>>
    {
        protected override IEnumerable<EtatFenetre> LoadEntities()
        {
            if (Params.Entity == null || Params.Entity.EtatFenetre == null)
                return new List<EtatFenetre>();
            BusinessResult br;
            var liste = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerListeSimpleEtatFenetre(Params.Entity.EtatFenetre.FenetreId, out br);
            br.ShowViolations();
            return liste ?? new List<EtatFenetre>();
        }

        protected override EtatFenetre KeyToEntity(Guid key)
        {
            BusinessResult br;
            var element = InstanceFor<EtatFenetreUIService>(EtatFenetreUIService.DefaultDescription).DonnerElement(key, out br);
            br.ShowViolations();
            return element;
        }

        protected override Guid EntityToKey(EtatFenetre entity)
        {
            return entity == null ? Guid.Empty : entity.Id;
        }

        protected override string ViewToText(EntityViewBase<EtatFenetre> view)
        {
            if (view == null || view.Entity == null) return string.Empty;
            return view.Entity.Libelle;
        }
    }
}
