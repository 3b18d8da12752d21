/*
 * Supplies the lookup for tariff categories by loading the full list and single entries by string
 * key through the tiers data provider's CategorieTarifaireUIService, and displays each entry by
 * its Code. Each service call fills a BusinessResult that is passed to ThrowBusinessResult before
 * its value is returned.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Windows.UI;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class CategorieTarifaireLookupModule : UICustomLookupModule<CategorieTarifaireLookupModule, CategorieTarifaireInterop, string>
    {
        /// <summary>
        /// Resolved through InstanceFor with the default description on every access; the property
        /// keeps no state of its own.
        /// </summary>
        private TiersDataProvider _tiersDataProvider
        {
            get
            {
                return InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
            }
        }

        protected override IEnumerable<CategorieTarifaireInterop> LoadEntities()
        {
            BusinessResult resultat = null;
            // The service hands back its items and fills resultat through the out parameter; they
            // are copied into a new List before the result is inspected.
            List<CategorieTarifaireInterop> liste = new List<CategorieTarifaireInterop>(_tiersDataProvider.CategorieTarifaireUIService.DonnerListe(out resultat));
            // The result is handed to ThrowBusinessResult before the list is returned, so a
            // failure reported by the service is handled here.
            ThrowBusinessResult(resultat);
            return liste;
        }

       
        protected override CategorieTarifaireInterop KeyToEntity(string key)
        {
            BusinessResult resultat = null;
            CategorieTarifaireInterop cat = _tiersDataProvider.CategorieTarifaireUIService.DonnerElement(key, out resultat);
            ThrowBusinessResult(resultat);
            return cat;
        }

        protected override string ViewToText(EntityViewBase<CategorieTarifaireInterop> view)
        {
            // The text shown for a category is its Code.
            return view.Entity.Code;
        }
    }
}
