/*
 * Lookup over custom article work filters (FiltrePersoTravauxArticle), identified by their string
 * Code and loaded through the article interop service proxy. The displayed text is that same Code,
 * so the text shown and the key resolved by KeyToEntity are the same value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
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
    public class FiltreTravauxArticlesLookupModule : UICustomLookupModule<FiltreTravauxArticlesLookupModule, FiltrePersoTravauxArticle, string>
    {
        protected override FiltrePersoTravauxArticle KeyToEntity(string key)
        {

            // Reloads the full list on every call and keeps the first entry whose code matches
            // while ignoring case, so "abc" finds "ABC"; no match gives null.
            return LoadEntities().FirstOrDefault(x => String.Equals(x.Code, key, StringComparison.OrdinalIgnoreCase));
        }

        protected override IEnumerable<FiltrePersoTravauxArticle> LoadEntities()
        {
            BusinessResult<List<FiltrePersoTravauxArticle>> reqlisteFiltre = GestionCom.Interop.ArticleInteropServiceProxy.Instance.ChargerListeFiltreTravauxArticle();
            CheckBusinessResult(reqlisteFiltre);
            return reqlisteFiltre.Value;
        }

        protected override string ViewToText(EntityViewBase<FiltrePersoTravauxArticle> view)
        {
            return view.Entity.Code;
        }
    }
}
