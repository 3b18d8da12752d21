// Stands in for more of the maker's lookup module seen without its type arguments (Lanlavik.Windows.Lookups.Internal.
// ILookupModule): what a lookup kind opens it with (its kind, its selection mode, Open for a source), the keys and texts of
// its items, the marking of an item as chosen, and the keys of the items chosen.
using System.Collections;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Lookups.Internal
{
    public partial interface ILookupModule
    {
        /// <summary>The kind the lookup is opened with.</summary>
        LookupKind CurrentKind { get; set; }

        /// <summary>One item or several can be chosen.</summary>
        DataGridSelectionMode SelectionMode { get; set; }

        /// <summary>Opens the lookup for a source (its Initialize handlers fill the parameters, then the items load).</summary>
        bool Open(object source, object param);

        /// <summary>The keys of the items chosen, as a list of the module's key type.</summary>
        IList SelectedKeys { get; }

        /// <summary>The key of an item of Items.</summary>
        object ItemKey(object item);

        /// <summary>The text shown for an item of Items.</summary>
        string ItemText(object item);

        /// <summary>Marks an item of Items as chosen, or no longer chosen.</summary>
        void MarkItem(object item, bool chosen);
    }

    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        IList ILookupModule.SelectedKeys
        {
            get { return (IList)SelectedKeys; }
        }

        object ILookupModule.ItemKey(object item)
        {
            return EntityToKey(((TView)item).Entity);
        }

        string ILookupModule.ItemText(object item)
        {
            return ViewToText((TView)item);
        }

        void ILookupModule.MarkItem(object item, bool chosen)
        {
            var view = (TView)item;
            view.IsSelected = chosen;
            if (chosen && SelectedItem == null)
            {
                SelectedItem = view;
            }
            else if (!chosen && ReferenceEquals(SelectedItem, view))
            {
                SelectedItem = null;
            }
        }
    }
}
