namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using System;
    using System.Windows;

    /// <summary>
    /// Logique d'interaction pour CollaborateurLookupControl.xaml
    /// </summary>
    public partial class CollaborateurLookupControl : UISmallLookupTouchControlBase
    {
        /// <summary>
        /// Touch picker for staff members, listed by code; the window height follows the number of
        /// items.
        /// </summary>
        public CollaborateurLookupControl()
        {
            this.InitializeComponent();
            // The host window does not exist yet in the constructor, so the hookup waits for
            // Loaded.
            Loaded += CollaborateurLookupControl_Loaded;
        }

        /// <summary>
        /// Déplacer la fenêtre sans alignement pour lui donner la bonne hauteur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CollaborateurLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            // GetWindow returns null when the control is not hosted in a window, and the next line
            // would then throw.
            Window win = Window.GetWindow(xDisplay);
            win.ContentRendered += Win_ContentRendered;
        }

        /// <summary>
        /// Déplacer la fenêtre sans alignement pour lui donner la bonne hauteur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Win_ContentRendered(object sender, EventArgs e)
        {
            Window win = sender as Window;
            if (win != null && Module != null)
            {
                int nbItems = this.Module.Items.Count;
                int hauteur = TouchLookupHelper.HauteurLookup(nbItems);
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, hauteur);
                // Unsubscribed only after a resize, so a render with no module yet leaves the
                // handler in place to retry on the next render.
                win.ContentRendered -= Win_ContentRendered;
            }
        }

        #region Properties ----------------------------------

        /// <summary>
        /// Obtient le module de recherche en cours d'édition.
        /// </summary>
        /// <value>The module.</value>
        public CollaborateurLookupModule Module
        {
            get
            {
                return this.DataContext as CollaborateurLookupModule;
            }
        }

        #endregion

        #region Handlers ------------------------------------

        private void XButtonCollaborateur_Click(object sender, RoutedEventArgs e)
        {
            UICommands.Ok.Execute(null, this);
            e.Handled = true;
        }

        #endregion Handlers ------------------------------------
    }

    public class CollaborateurLookupModule : UICustomLookupModule<CollaborateurLookupModule, Collaborateur, Guid>
    {

        /// <summary>
        /// Charge les entités.
        /// </summary>
        /// <returns>Une liste d'entités triée par code.</returns>
        protected override System.Collections.Generic.IEnumerable<Collaborateur> LoadEntities()
        {
            BusinessResult benapsis;
            // Only staff members allowed on the till are loaded, and a business error is thrown
            // before sorting.
            System.Collections.Generic.List<Collaborateur> listeUtilisateur = this.InstanceFor<CollaborateurUIService>().ChargerListeUtilisateursTPV(out benapsis);
            this.ThrowBusinessResult(benapsis);
            // OrderBy sorts by code with the default string comparer, so "10" sorts before "9".
            return System.Linq.Enumerable.OrderBy<Collaborateur, string>(listeUtilisateur, c => c.Code);
        }

        /// <summary>
        /// Charge une entités à l'aide de son clef.
        /// </summary>
        /// <param name="key">La clef.</param>
        /// <returns>L'entité identifié par le clef.</returns>
        protected override Collaborateur KeyToEntity(Guid key)
        {
            BusinessResult benapsis;
            Collaborateur collaborateur = this.InstanceFor<CollaborateurUIService>().DonnerElement(key, out benapsis);
            this.ThrowBusinessResult(benapsis);
            return collaborateur;
        }

        /// <summary>
        /// Convertir une vue d'entité en son libellé.
        /// </summary>
        /// <param name="view">La vue à convertir.</param>
        /// <returns>Le libellé associé.</returns>
        protected override string ViewToText(Windows.Data.EntityViewBase<Collaborateur> view)
        {
            Requires.NotNull(view, "view");
            // The label is the code alone, matching the sort order.
            return view.Entity.Code;
        }
    }
}
