// Missing from the first commit, written from the screens that place it (the bottling, dressing, disgorging,
// repackaging, manufacturing-order and manufacturing forms put it under their entry, named, with no member read):
// the control that shows the consumption of the entry (a NomencConsoView as its data context): its lines, each with
// its supplies.
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class NomencConsoControl : UserControl
    {
        public NomencConsoControl()
        {
            var lignes = new DataGrid { AutoGenerateColumns = true, IsReadOnly = false };
            lignes.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Ligne"));
            var fournitures = new DataGrid { AutoGenerateColumns = true };
            fournitures.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Ligne.CurrentItem.Fourniture"));
            var panneau = new StackPanel();
            panneau.Children.Add(lignes);
            panneau.Children.Add(fournitures);
            Content = panneau;
        }
    }
}
