using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    /// <summary>
    /// Recherche des unités de stock : toutes, ou celles que les paramètres retiennent (unités représentatives du stock,
    /// unités de la cuve, ou les deux réunies).
    /// </summary>
    public class UniteStockLookupModule : UILookupModuleBase<UniteStockLookupModule, UniteStock, EntityViewBase<UniteStock>, string, UniteStockFiltre, EntityViewBase<UniteStockFiltre>>
    {
        private UniteStockUIService UniteStockUIService { get { return InstanceFor<StockDataProvider>().UniteStockUIService; } }

        protected override IEnumerable<UniteStock> LoadEntities()
        {
            BusinessResult br;
            UniteStockFiltre filtre = Params.Entity;
            if (!filtre.UnitesRepresentativesStock && !filtre.UnitesCuveStock)
            {
                List<UniteStock> toutes = UniteStockUIService.DonnerListe(out br).ToList();
                ThrowBusinessResult(br);
                return toutes;
            }
            var unites = new List<UniteStock>();
            if (filtre.UnitesRepresentativesStock)
            {
                unites.AddRange(UniteStockUIService.DonnerListeUnitesRepresentativesStock(out br));
                ThrowBusinessResult(br);
            }
            if (filtre.UnitesCuveStock)
            {
                unites.AddRange(UniteStockUIService.DonnerListeUnitesCuveStock(out br).Where(u => unites.All(d => d.Id != u.Id)));
                ThrowBusinessResult(br);
            }
            return unites;
        }

        protected override UniteStock KeyToEntity(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            BusinessResult br;
            UniteStock unite = UniteStockUIService.DonnerListe(out br).FirstOrDefault(u => u.Id == key);
            ThrowBusinessResult(br);
            return unite;
        }

        protected override string ViewToText(EntityViewBase<UniteStock> view)
        {
            return view == null || view.Entity == null ? string.Empty : view.Entity.Libelle;
        }
    }
}
