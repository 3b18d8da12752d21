/*
 * Shared base for site lookups keyed by Guid. A key is resolved to a Site through SiteUIService,
 * and each entry is shown by its code. Subclasses supply LoadEntities and their own parameter
 * type.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public abstract class SiteTPVLookupModuleBase<TSelf, TParams> : UICustomLookupModule<TSelf, Site, System.Guid, TParams> where TSelf : SiteTPVLookupModuleBase<TSelf, TParams>, new() where TParams : class, new()
    {
        protected override Site KeyToEntity(System.Guid key)
        {
            var brEntite = this.InstanceFor<GestionCom.Tiers.SiteUIService>().DonnerElement(key);

            this.CheckBusinessResult(brEntite);

            return brEntite.Value;
        }

        protected override string ViewToText(EntityViewBase<Site> view)
        {
            return view.Entity.Code;
        }
    }
}
