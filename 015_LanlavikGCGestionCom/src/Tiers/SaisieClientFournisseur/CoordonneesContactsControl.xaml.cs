using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class CoordonneesContactsControl : UIControl
    {
        public CoordonneesContactsControl()
        {
            InitializeComponent();

            // The focus request waits for Loaded because the named text box is not yet in the tree
            // inside the constructor.
            this.Loaded += CoordonneesContactsControl_Loaded;
        }

        void CoordonneesContactsControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.DonnerFocusSurNom();
        }



        /// <summary>
        /// Donner le focus sur le control "Nom" de la grille de saisie des coordonnées.
        /// </summary>
        public void DonnerFocusSurNom()
        {
            // Queued at Loaded priority so the focus is given after pending layout work, once the
            // grid can be searched by name and the box can take focus; calling it directly could
            // find nothing focusable.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                // Donner le focus sur le control "Nom" de la grille de saisie des coordonnées.
                GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(this.Grid_Principal, "xTextBoxName");
            }), System.Windows.Threading.DispatcherPriority.Loaded, null);
        }
    }
}
