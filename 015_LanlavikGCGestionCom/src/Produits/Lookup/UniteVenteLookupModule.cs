/*
 * Lookup of sales units (UniteVente), keyed and displayed by their string Code. The list and
 * single units are both fetched through the UniteVenteUIService of a ProduitDataProvider, and each
 * business result is checked before its Value is returned.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Filtering;
using Lanlavik.Windows.Helpers;
using Lanlavik.Windows.View.Msg;
using Lanlavik.Windows.View.Msg.MsgBoxOptions;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public class UniteVenteLookupModule : UICustomLookupModule<UniteVenteLookupModule, UniteVente, String>
    {
	    /// <summary>
	    /// Evaluated on each access by asking InstanceFor for the provider, so no provider
	    /// reference is kept in a field.
	    /// </summary>
	    private ProduitDataProvider _produitProvider
	    {
			get { return InstanceFor(ProduitDataProvider.DefaultDescription); }
	    }
	
        protected override IEnumerable<UniteVente> LoadEntities()
        {
            BusinessResult<IEnumerable<UniteVente>> ret = _produitProvider.UniteVenteUIService.DonnerListe();
            base.CheckBusinessResult(ret);
            return ret.Value;
        }

        protected override UniteVente KeyToEntity(String key)
        {
            // The key is the unit Code, the same text that ViewToText shows.
            BusinessResult<UniteVente> ret = _produitProvider.UniteVenteUIService.DonnerElement(key);
            base.CheckBusinessResult(ret);
            return ret.Value;
        }

        protected override string ViewToText(EntityViewBase<UniteVente> view)
        {
            return view.Entity.Code;
        }

    }
}
