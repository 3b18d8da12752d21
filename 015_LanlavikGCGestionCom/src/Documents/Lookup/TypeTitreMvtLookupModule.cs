/*
 * Offers a lookup over movement title types served by TypeTitreMouvementUIService: LoadEntities
 * lists them all, KeyToEntity resolves one by its key, and each shows its Libelle as text.
 */
#region using directives
using System;
using System.Linq;
using System.Collections.Generic;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Editors;
using Lanlavik.Windows.Lookups;

using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Declarations;

using Lanlavik.GC.GestionCom.Compromis;

#endregion


namespace Lanlavik.GC.GestionCom.Documents.Lookup
{
	public class TypeTitreMvtLookupModule : UICustomLookupModule<TypeTitreMvtLookupModule, TypeTitreMouvement, string>
	{
		#region Overrides

		protected override IEnumerable<TypeTitreMouvement> LoadEntities()
		{
			BusinessResult result;
			IEnumerable<TypeTitreMouvement> liste = InstanceFor<TypeTitreMouvementUIService>(TypeTitreMouvementUIService.DefaultDescription).DonnerListe(out result);
			// The result is checked before ToList, so a business error surfaces before the
			// returned sequence is enumerated.
			ThrowBusinessResult(result);
			return liste.ToList();
		}

		protected override TypeTitreMouvement KeyToEntity(string key)
		{
			BusinessResult result;
			TypeTitreMouvement typeTitre = InstanceFor<TypeTitreMouvementUIService>(TypeTitreMouvementUIService.DefaultDescription).DonnerElement(key, out result);
			// DonnerElement's value is returned as is, with no fallback for an unknown key.
			ThrowBusinessResult(result);
			return typeTitre;
		}

		protected override string ViewToText(EntityViewBase<TypeTitreMouvement> view)
		{
			return view.Entity.Libelle;
		}

		#endregion
	}
}
