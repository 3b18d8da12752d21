// Stands in for the maker's editable objects' deferred refresh (Lanlavik.Data.OwnedEditableObjectBase.DeferRefresh, which a
// list view is): while the returned object is not disposed, the changes made to a list's sorts and groups are not shown; on
// dispose the list's default view is rebuilt once. A list view is an OwnedEditableObjectBase (its edit members stand in
// ListViewEdition.cs, ListView.cs, ListView.CancelEdit.cs and ListView.EditState.cs).
using System;
using System.Collections;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView> : Lanlavik.Data.OwnedEditableObjectBase
    {
    }
}

namespace Lanlavik.Data
{
    public static partial class OwnedEditableObjectBaseDeferRefresh
    {
        public static IDisposable DeferRefresh(this OwnedEditableObjectBase objet)
        {
            var liste = objet as IEnumerable;
            if (liste != null)
            {
                return CollectionViewSource.GetDefaultView(liste).DeferRefresh();
            }
            return new RefreshDiffere(objet);
        }

        private sealed class RefreshDiffere : IDisposable
        {
            private readonly object _objet;
            public RefreshDiffere(object objet) { _objet = objet; }
            public void Dispose()
            {
                var methode = _objet.GetType().GetMethod("Refresh", Type.EmptyTypes);
                if (methode != null) methode.Invoke(_objet, null);
            }
        }
    }
}
