/*
 * Lookup for choosing a Palette by its Guid and showing its Code. The list and single items both
 * come from the data source for PaletteUIService.DefaultDescription, and a failed business result
 * is raised as an exception before the value is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
	public class PaletteLookupModule : Lanlavik.Windows.Lookups.UICustomLookupModule<PaletteLookupModule, Lanlavik.GC.GestionCom.Produits.Palette, System.Guid>
	{
		protected override IEnumerable<Lanlavik.GC.GestionCom.Produits.Palette> LoadEntities()
		{
            Lanlavik.Data.BusinessResult res;
		
			var lstPalettes = InstanceFor(PaletteUIService.DefaultDescription).DonnerListe(out res).ToList();
		    ThrowBusinessResult(res);

		    return lstPalettes;
		}

	    protected override Palette KeyToEntity(Guid key)
	    {
	        Lanlavik.Data.BusinessResult res;
	        var palette = InstanceFor(PaletteUIService.DefaultDescription).DonnerElement(key, out res);

	        ThrowBusinessResult(res);
	        return palette;
	    }

        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<Palette> view)
        {
            return view.Entity.Code;
        }
    }
}
