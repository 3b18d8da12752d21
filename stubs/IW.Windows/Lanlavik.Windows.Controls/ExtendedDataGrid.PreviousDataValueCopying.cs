// Stands in for the maker's extended data grid's copy of the previous row's value (ExtendedDataGrid.PreviousDataValueCopying):
// Ctrl+D in a cell asks to copy into it the value of the row above; the grid's handlers may do it themselves (Handled),
// or refuse it (Cancel); otherwise the grid copies it (DataGridColumnHelper.CopyPreviousData).
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    public partial class PreviousDataValueCopyingEventArgs
    {
        /// <summary>The column of the cell the value is copied into.</summary>
        public DataGridColumn CurrentColumn { get; set; }

        /// <summary>The item of the row the value is copied into.</summary>
        public object CurrentItem { get; set; }

        /// <summary>Set by a handler that did the copy itself: the grid then copies nothing.</summary>
        public bool Handled { get; set; }
    }

    public partial class ExtendedDataGrid
    {
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.D && Keyboard.Modifiers == ModifierKeys.Control && CurrentColumn != null && CurrentItem != null)
            {
                var args = new PreviousDataValueCopyingEventArgs { CurrentColumn = CurrentColumn, CurrentItem = CurrentItem };
                var handler = PreviousDataValueCopying;
                if (handler != null) handler(this, args);
                if (!args.Cancel && !args.Handled)
                {
                    DataGridColumnHelper.CopyPreviousData(args.CurrentColumn, args.CurrentItem);
                }
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
