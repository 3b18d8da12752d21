/*
 * Lookup over cash-register sites keyed by Guid. It reads the list and single sites through
 * SiteCaisseUIService and passes each call's result to ThrowBusinessResult. It shows the site Code
 * as the entry's text.
 */
namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom.Tiers;

public class SiteCaisseLookupModule : UICustomLookupModule<SiteCaisseLookupModule, Site, Guid>
{
protected override IEnumerable<Site> LoadEntities()
{
BusinessResult result;
IEnumerable<Site> listSite= this.InstanceFor<SiteCaisseUIService>(UIAncServiceCacheBase<SiteCaisseUIService, Guid, Site>.DefaultDescription).DonnerListe(out result);
this.ThrowBusinessResult(result);
// ToList turns the service's sequence into a fixed list for the lookup to hold.
return listSite.ToList();
}

protected override Site KeyToEntity(Guid key)
{
BusinessResult result;
var entity = this.InstanceFor<SiteCaisseUIService>(UIAncServiceCacheBase<SiteCaisseUIService, Guid, Site>.DefaultDescription).DonnerElement(key, out result);
// The result is passed on before the entity is returned, so a failed lookup goes through
// ThrowBusinessResult first.
ThrowBusinessResult(result);
return entity;
}

protected override string ViewToText(EntityViewBase<Site> view)
{
var entity = view.Entity;
return entity.Code;
}
}
}
