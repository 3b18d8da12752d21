/*
 * Supplies a lookup of CertificationVinAlc entries keyed by string. Both the list and single items
 * come from the cached CertificationVinAlcUIService, and each entry is shown by its Libelle.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

using System.Collections.Generic;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
	public class CertificationVinAlcLookupModule : UICustomLookupModule<CertificationVinAlcLookupModule, CertificationVinAlc, string>
	{
		#region [Methodes Lookup Surchargées]

		protected override IEnumerable<CertificationVinAlc> LoadEntities()
		{
			BusinessResult<IEnumerable<CertificationVinAlc>> result = InstanceFor<CertificationVinAlcUIService>(UIAncServiceCacheBase<CertificationVinAlcUIService, string, CertificationVinAlc>.DefaultDescription).DonnerListe();
			// The result goes through CheckBusinessResult before its Value is returned, and
			// KeyToEntity keeps the same order.
			CheckBusinessResult(result);
			return result.Value;
		}

		protected override CertificationVinAlc KeyToEntity(string key)
		{
			// Resolves one key through the same service instance as LoadEntities, calling
			// DonnerElement instead of loading the whole list.
			BusinessResult<CertificationVinAlc> result = InstanceFor<CertificationVinAlcUIService>(UIAncServiceCacheBase<CertificationVinAlcUIService, string, CertificationVinAlc>.DefaultDescription).DonnerElement(key);
			CheckBusinessResult(result);
			return result.Value;
		}
        
		protected override string ViewToText(EntityViewBase<CertificationVinAlc> view)
		{
			// The text shown for an entry is its entity's Libelle, and the view argument is
			// guarded against null before it is read.
			Requires.NotNull(view, "view");
			return view.Entity.Libelle;
		}
		#endregion /[Methodes Lookup Surchargées]
	}
}
