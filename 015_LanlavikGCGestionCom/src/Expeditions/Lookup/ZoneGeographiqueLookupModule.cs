/*
 * Backs a lookup over geographic zones keyed by string, keeping only zones whose Pays equals the
 * filter's Pays. Zones come from the zone UI service of the expedition data provider. A key is
 * resolved through the same service, and a zone is shown by its Libelle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Prototype;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Client.Common;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common.UI;


namespace Lanlavik.GC.GestionCom.Expeditions.Lookup
{
	public class ZoneGeographiqueLookupModule : UICustomLookupModule<ZoneGeographiqueLookupModule, ZoneGeographique, string, ZoneGeographiqueLookupFilter>
	{
        /// <summary>
        /// This is fetched through InstanceFor on every access, not cached in a field.
        /// </summary>
        private ExpeditionDataProvider _expeditionDataProvider
        {
            get { return InstanceFor<ExpeditionDataProvider>(ExpeditionDataProvider.DefaultDescription); }
        }

        protected override IEnumerable<ZoneGeographique> LoadEntities()
        {
            BusinessResult result;
            var liste = _expeditionDataProvider.ZoneGeographiqueUIService.DonnerListe(out result).ToList();
            var listeZonePays = new List<ZoneGeographique>();
            foreach (ZoneGeographique zone in liste)
            {
                // The whole list is loaded and then filtered in memory. Null entries are skipped.
                if (zone != null && zone.Pays == Entity.Params.Pays)
                {
                    listeZonePays.Add(zone);
                }
            }
            // The result is only checked after the loop has already run over whatever list the
            // service returned.
            ThrowBusinessResult(result);
            return listeZonePays;
        }

		protected override ZoneGeographique KeyToEntity(string key)
		{
            BusinessResult result;
			var entity = _expeditionDataProvider.ZoneGeographiqueUIService.DonnerElement(key, out result);
            // A failed lookup goes to ThrowBusinessResult before the entity is returned.
            ThrowBusinessResult(result);
			return entity;
		}

        protected override string ViewToText(EntityViewBase<ZoneGeographique> view)
		{
			return view.Entity.Libelle;
		}
	}
}
