/*
 * Narrows the billing-company lookup according to the mode in the entity's Params. Some modes show
 * every billing company. Others keep only companies linked to the depot in Params.DepotId, through
 * the depot–company links fetched from the stock data provider. The full company list comes from
 * ListeEntreprisesFacturantesComplete on the base class.
 */
using System.Collections.Generic;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>Module de recherche sur les entreprises facturantes.</summary>
    public class EntrepriseFacturanteLookupModule : EntrepriseFacturanteLookupModuleBase<EntrepriseFacturanteLookupModule>
    {
        #region Properties
        /// <summary>DataProvider Stock.</summary>
        public StockDataProvider StockDataProvider => InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<StockDataProvider, StockRequetesCache>.DefaultDescription);

        #endregion Properties

        #region Methods

        /// <summary>Retourne la liste DepotSoc complète.</summary>
        /// <returns>La liste complète.</returns>
        private IEnumerable<DepotSociete> ListeDepotSocieteComplete()
        {
            Lanlavik.Data.BusinessResult rpsBusinessResult;
            // DonnerListe returns every depot–company link unfiltered. Filtering by depot happens
            // in LoadEntities.
            System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Stock.DepotSociete> rpsResultat = StockDataProvider.DepotSocieteUIService.DonnerListe(out rpsBusinessResult);
            CheckBusinessResult(rpsBusinessResult);
            return rpsResultat;
        }
        protected override IEnumerable<EntrepriseFacturante> LoadEntities()
        {
            var listEntrepriseFacturante = new List<EntrepriseFacturante>();

            // EffetCommercial, and any mode other than Effet or Autre, both return the complete
            // list unfiltered.
            if (Entity.Params.Mode == ModeSocieDepotEmpltEnum.EffetCommercial)
            {
                listEntrepriseFacturante = ListeEntreprisesFacturantesComplete();
            }
            else if (Entity.Params.Mode == ModeSocieDepotEmpltEnum.Effet)
            {
                // Effet mode adds one entry per link whose DepotId equals Params.DepotId, so a
                // company linked to the depot twice appears twice.
                foreach (DepotSociete dpoSoc in ListeDepotSocieteComplete())
                {
                    if (dpoSoc.DepotId == Entity.Params.DepotId)
                    {
                        // The complete company list is fetched again for each matching link. Find
                        // yields null when no company has the link's SocieteId, and that null is
                        // added as it is.
                        listEntrepriseFacturante.Add(ListeEntreprisesFacturantesComplete().Find(soc => soc.Id == dpoSoc.SocieteId));
                    }
                }
            }
            else if (Entity.Params.Mode == ModeSocieDepotEmpltEnum.Autre)
            {
                foreach (DepotSociete dpoSoc in ListeDepotSocieteComplete())
                {
                    // Autre mode also requires the link to carry an EntrFiscId that is neither
                    // null nor Guid.Empty.
                    if (dpoSoc.DepotId == Entity.Params.DepotId && dpoSoc.EntrFiscId != null && dpoSoc.EntrFiscId != System.Guid.Empty)
                    {
                        listEntrepriseFacturante.Add(ListeEntreprisesFacturantesComplete().Find(soc => soc.Id == dpoSoc.SocieteId));
                    }
                }
            }
            else
            {
                listEntrepriseFacturante = ListeEntreprisesFacturantesComplete();
            }
            // In Effet or Autre mode with no matching link, the result is an empty list, not the
            // full list.
            return listEntrepriseFacturante;
        }

        #endregion Methods
    }
}
