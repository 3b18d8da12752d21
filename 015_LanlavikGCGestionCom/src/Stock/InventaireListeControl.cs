using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Liste de navigation des inventaires des écrans de saisie d'un inventaire (SaisieInventaireForm,
    /// SaisieInventaireCRDForm) : son DataContext est le module de l'écran (SaisieInventaireModule). Elle montre les
    /// inventaires de la liste de navigation du module (InventaireNavigationModule, du type d'inventaire choisi), la
    /// charge à son affichage, et l'inventaire que l'utilisateur y choisit est chargé par le module.
    /// Aucun fichier ne montre son XAML : elle est écrite dans sa forme la plus simple.
    /// </summary>
    public class InventaireListeControl : UserControl
    {
        private readonly ListBox _liste;
        private bool _selectionParLeModule;

        public InventaireListeControl()
        {
            _liste = new ListBox { DisplayMemberPath = "Entity.NrPiece" };
            _liste.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Manager.ListeNavigation.CurrentItems"));
            _liste.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("Manager.ListeNavigation.CurrentItem") { Mode = BindingMode.OneWay });
            _liste.SelectionChanged += Liste_SelectionChanged;
            Content = _liste;
            Loaded += InventaireListeControl_Loaded;
        }

        private SaisieInventaireModule Module
        {
            get { return DataContext as SaisieInventaireModule; }
        }

        private void InventaireListeControl_Loaded(object sender, RoutedEventArgs e)
        {
            SaisieInventaireModule module = Module;
            if (module != null && module.Manager.ListeNavigation.CurrentItems.Count == 0)
            {
                _selectionParLeModule = true;
                try
                {
                    module.Manager.ListeNavigation.ChargerListe();
                }
                finally
                {
                    _selectionParLeModule = false;
                }
            }
        }

        /// <summary>
        /// L'inventaire choisi par l'utilisateur est chargé par le module ; s'il ne l'est pas, la liste revient sur
        /// l'inventaire que le module montre.
        /// </summary>
        private void Liste_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaisieInventaireModule module = Module;
            EntityViewBase<InventaireListe> choisi = _liste.SelectedItem as EntityViewBase<InventaireListe>;
            if (_selectionParLeModule || module == null || choisi == null
                || choisi == module.Manager.ListeNavigation.CurrentItem)
            {
                return;
            }
            if (!module.Manager.NaviguerVers(choisi))
            {
                _selectionParLeModule = true;
                _liste.SelectedItem = module.Manager.ListeNavigation.CurrentItem;
                _selectionParLeModule = false;
            }
        }
    }
}
