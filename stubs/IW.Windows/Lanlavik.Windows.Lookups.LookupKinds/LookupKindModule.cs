// Stands in for the maker's lookup kinds opening their module (Lanlavik.Windows.Lookups.LookupKinds): a kind names the
// lookup module it opens and the screen it shows it with (none: the module's items in a plain list). Given to
// LookupHelper.Register, it opens for a helper a new module of the kind, with the helper's kind, the helper's selection mode (or the
// kind's own multi-selection), the Initialize handlers the helper's caller subscribed (Open for the helper), and the keys
// the helper already holds marked as chosen; the helper's presenter shows it (by default a modal window, OK / Cancel), and
// the keys chosen go back in the helper's SelectedKeys and SelectedItemKeys, empty when the lookup is not confirmed.
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using DataGridSelectionMode = Microsoft.Windows.Controls.DataGridSelectionMode;

namespace Lanlavik.Windows.Lookups.LookupKinds
{
    public static class LookupKindModule
    {
        /// <summary>The lookup of a kind that opens a TModule, shown with the screen given (a FrameworkElement; none: a plain
        /// list). The screen is made only when the lookup is shown: registering kinds needs no WPF.</summary>
        public static Func<LookupHelper, DialogResult> Lookup<TModule>(Func<object> screen = null, bool multiSelection = false)
            where TModule : ILookupModule, new()
        {
            return helper => Open(new TModule(), screen, multiSelection, helper);
        }

        private static DialogResult Open(ILookupModule module, Func<object> screen, bool multiSelection, LookupHelper helper)
        {
            module.CurrentKind = LookupKindsManager.GetKind(helper.KindId);
            module.SelectionMode = multiSelection || helper.IsMultiSelection ? DataGridSelectionMode.Extended : DataGridSelectionMode.Single;
            IList preselection = helper.SelectedKeys;
            DialogResult result = DialogResult.Cancel;
            if (module.Open(helper, null))
            {
                if (preselection != null)
                {
                    foreach (object item in module.Items.Cast<object>().Where(i => preselection.Contains(module.ItemKey(i))).ToList())
                    {
                        module.MarkItem(item, true);
                    }
                }
                object ecran = screen == null ? null : screen();
                result = (helper.Presenter == null ? null : helper.Presenter.ShowLookup(module, ecran)) ?? ShowModal(module, ecran);
            }
            bool confirmed = result == DialogResult.OK || result == DialogResult.Yes;
            if (confirmed)
            {
                module.CommitSelection();
            }
            IList keys = module.SelectedKeys;
            if (!confirmed)
            {
                keys.Clear();
            }
            helper.SelectedKeys = keys;
            helper.SelectedItemKeys = keys;
            return result;
        }

        /// <summary>The standard presentation: the screen (or a plain list of the items) over the module, in a modal window.</summary>
        private static DialogResult ShowModal(ILookupModule module, object screen)
        {
            var form = new UIForm { Content = screen ?? PlainList(module), DataContext = module };
            return form.ShowDialog(DialogHostButton.OkCancel);
        }

        /// <summary>The items' texts; the items picked are marked chosen, a double click confirms.</summary>
        private static FrameworkElement PlainList(ILookupModule module)
        {
            var list = new ListBox
            {
                MinWidth = 300,
                MaxHeight = 500,
                SelectionMode = module.SelectionMode == DataGridSelectionMode.Extended ? SelectionMode.Extended : SelectionMode.Single,
            };
            foreach (object item in module.Items)
            {
                list.Items.Add(new ListBoxItem { Content = module.ItemText(item), Tag = item });
            }
            foreach (ListBoxItem row in list.Items)
            {
                row.IsSelected = module.SelectedKeys.Contains(module.ItemKey(row.Tag));
            }
            list.SelectionChanged += (s, e) =>
            {
                foreach (ListBoxItem row in e.RemovedItems) module.MarkItem(row.Tag, false);
                foreach (ListBoxItem row in e.AddedItems) module.MarkItem(row.Tag, true);
            };
            list.MouseDoubleClick += (s, e) => { if (list.SelectedItem != null) UICommands.Ok.Execute(null, list); };
            return list;
        }
    }
}
