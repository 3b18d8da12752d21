// Stands in for the maker's grid (Lanlavik.Windows.Controls.ExtendedDataGrid.SettingsFormClosed, SettingsFormClosedEventArgs):
// raised once the grid's settings form (its columns' choice and order) is closed, so that a screen keeps the layout chosen.
using System;

namespace Lanlavik.Windows.Controls
{
    public partial class SettingsFormClosedEventArgs : EventArgs
    {
    }

    public partial class ExtendedDataGrid
    {
        public event EventHandler<SettingsFormClosedEventArgs> SettingsFormClosed;

        /// <summary>Tells the screen that the grid's settings form was closed.</summary>
        protected virtual void OnSettingsFormClosed(SettingsFormClosedEventArgs e)
        {
            var handler = SettingsFormClosed;
            if (handler != null) handler(this, e);
        }
    }
}
