// GC's own control (GC.ComptaMat.UI), missing from the first commit, written from its screen: the navigation list of
// the duties and taxes records (SaisieDroitsTaxesDouaneForm). The screen gives it its navigation module as DataContext (Manager.ListeNavigation): the
// list shows the module's items and the row selected is the module's current item.
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class DroitsTaxesListeControl : UserControl
    {
        private readonly DataGrid _grille = new DataGrid { IsReadOnly = true, SelectionMode = DataGridSelectionMode.Single, AutoGenerateColumns = true };

        public DroitsTaxesListeControl()
        {
            _grille.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("CurrentItems"));
            _grille.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("CurrentItem") { Mode = BindingMode.TwoWay });
            Content = _grille;
        }
    }
}
