/*
 * Lookup of cash-movement categories keyed by Guid, with every service call scoped to the site
 * held in the lookup parameters.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public class CategorieMvtEspeceTPVLookupModule : UICustomLookupModule<CategorieMvtEspeceTPVLookupModule, TPVCategorieMvtEspece, System.Guid, TPVCategorieMvtEspeceListeFilter>
    {
        protected override TPVCategorieMvtEspece KeyToEntity(System.Guid key)
        {
            var brCategorieMvtEspece = this.InstanceFor<ParamGenCaisseUIService>().DonnerTPVCategorieMvtEspece(this.Params.Entity.SiteId, key);

            // Errors in the result are reported through CheckBusinessResult before Value is read.
            this.CheckBusinessResult(brCategorieMvtEspece);

            return brCategorieMvtEspece.Value;
        }

        protected override IEnumerable<TPVCategorieMvtEspece> LoadEntities()
        {
            var brCategorieMvtEspece = this.InstanceFor<ParamGenCaisseUIService>().DonnerListeTPVCategorieMvtEspeceUtilisable(this.Params.Entity.SiteId, this.Params.Entity.EntrepriseFacturanteId, this.Params.Entity.TypeCategorieCaisse);

            this.CheckBusinessResult(brCategorieMvtEspece);

            // Only categories whose Ordre is at or above OrdreDeDepart are kept, sorted ascending;
            // for example, with OrdreDeDepart 3, orders 5, 1 and 3 give 3 then 5.
            return brCategorieMvtEspece.Value.Where(c => c.Ordre >= this.Params.Entity.OrdreDeDepart).OrderBy(c => c.Ordre);
        }

        protected override string ViewToText(EntityViewBase<TPVCategorieMvtEspece> view)
        {
            // Each entry is shown by the category's Libelle.
            return view.Entity.Libelle;
        }
    }
}
