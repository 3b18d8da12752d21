using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    /// <summary>
    /// Liste de choix des dépôts (clé : Id du dépôt), lue par le service des dépôts du client (DepotUIService) et
    /// limitée par le filtre : dépôts de la société (SocieteId) ou de l'une des sociétés (LstSocietesId), et, si la
    /// liste en est donnée, aux seuls dépôts à afficher (LstDepotsIdAAfficher).
    /// </summary>
    public class DepotLookupModule : UICustomLookupModule<DepotLookupModule, Depot, Guid, DepotLookupFilter>
    {
        protected override IEnumerable<Depot> LoadEntities()
        {
            BusinessResult res;
            IEnumerable<Depot> depots = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerListe(out res);
            ThrowBusinessResult(res);
            DepotLookupFilter filtre = Entity == null ? null : Entity.Params;
            if (filtre == null || depots == null)
            {
                return depots;
            }
            if (filtre.SocieteId != null)
            {
                depots = depots.Where(d => d.DepotsSocietes != null && d.DepotsSocietes.Any(ds => ds.SocieteId == filtre.SocieteId.Value));
            }
            if (filtre.LstSocietesId.Count > 0)
            {
                depots = depots.Where(d => d.DepotsSocietes != null && d.DepotsSocietes.Any(ds => filtre.LstSocietesId.Contains(ds.SocieteId)));
            }
            if (filtre.LstDepotsIdAAfficher.Count > 0)
            {
                depots = depots.Where(d => filtre.LstDepotsIdAAfficher.Contains(d.Id));
            }
            return depots.ToList();
        }

        protected override Depot KeyToEntity(Guid key)
        {
            BusinessResult res;
            Depot depot = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(key, out res);
            ThrowBusinessResult(res);
            return depot;
        }

        protected override string ViewToText(EntityViewBase<Depot> view)
        {
            return view.Entity.Nom;
        }
    }
}
