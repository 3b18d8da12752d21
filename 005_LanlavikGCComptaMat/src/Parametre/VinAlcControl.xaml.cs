using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.WebService;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Accessibility;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Classe <c>VinAlcControl</c>.
    /// </summary>
    public partial class VinAlcControl : UIControl
    {
        #region Propriétés

        /// <summary>
        /// Récupère la vue associée du composant.
        /// </summary>
        public global::Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc.VinAlcView View
        {
            get
            {
                // Returns null when the DataContext is not a VinAlcView, so callers must set the
                // view before using it.
                return this.DataContext as global::Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc.VinAlcView;
            }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public VinAlcControl()
        {
            // Creates the named lookups and text fields declared in the markup, including the
            // button wired to Button_Click.
            this.InitializeComponent();
        }

        #endregion

        #region Methodes privées


        /// <summary>
        /// Evenement déclenché lorsque l'on clique sur le bouton "Afficher la liste INAO"
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Both arguments are passed as null because the list is opened from the button rather
            // than from a routed event; a missing DataContext would throw here.
            this.View.AfficherListeINAO(null, null);
        }

        #endregion
    }
}
