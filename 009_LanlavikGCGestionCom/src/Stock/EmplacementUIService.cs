/*
 * Filters the emplacements held in a list cache by depot. The class gives its base list-cache
 * class a shared, DataProvider-scoped cache description and two loaders that call
 * IEmplacementService: one loads a single emplacement by Guid and one loads the whole list.
 * ChargerListeFiltre reads the full list through DonnerListe and merges its status into the
 * result. It then copies out the emplacements that match either a list of depot ids or a single
 * depot id, depending on the filter mode.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class EmplacementUIService : UIServiceListeCacheBase<EmplacementUIService, Guid, Emplacement>
    {
        private static CacheDescription<Guid, Emplacement> EmplacementCacheDescription = new CacheDescription<Guid, Emplacement>(ComponentModel.ObjectScope.DataProvider);

        protected override CacheDescription<Guid, Emplacement> GetCacheDescription()
        {
            return EmplacementCacheDescription;
        }

        protected override BusinessResult<Emplacement> ChargerElement(Guid key)
        {
            return ServiceProviderHelper<IEmplacementService>.Instance.ChargerEmplacementParId(key);
        }

        protected override IEnumerable<Emplacement> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IEmplacementService>.Instance.ChargerLstEmplacement(out br);
        }

        public BusinessResult<List<Emplacement>> ChargerListeFiltre(EmplacementFiltre filtre)
        {
            var resultatEmplacement = new BusinessResult<List<Emplacement>> {Value = new List<Emplacement>()};
            // A null filter returns the empty list without reading the cache.
            if (filtre == null)
                return resultatEmplacement;

            BusinessResult<IEnumerable<Emplacement>> listeEmplacement = DonnerListe();
            resultatEmplacement.Merge(listeEmplacement);
            // The depot list is used only in this mode and only when it has entries. Each id
            // appends its matches in turn, so [A, B] gives A's emplacements and then B's, and a
            // repeated id adds the same emplacements twice.
            if (filtre.Mode == ModeSocieDepotEmpltEnum.SocieteAvecDepotsAyantMemeRattachementQueLeDepotLogique && !filtre.LstDepotsId.IsNullOrEmpty())
            {
                foreach (Guid dpoId in filtre.LstDepotsId)
                {
                    resultatEmplacement.Value.AddRange(listeEmplacement.Value.Where(c => (c.DepotId.IsEqual(dpoId))));
                }
            }
            else
            {
                // In every other case, including this mode with an empty list, only DepotId
                // counts; an empty DepotId leaves the result empty.
                if (!filtre.DepotId.IsNullOrEmpty())
                    resultatEmplacement.Value.AddRange(listeEmplacement.Value.Where(c => (c.DepotId.IsEqual(filtre.DepotId))));
            }
            return resultatEmplacement;
        }
    }
}
