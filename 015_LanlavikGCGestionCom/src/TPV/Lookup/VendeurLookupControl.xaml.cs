namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Tiers.SaisieVendeur;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Logique d'interaction pour VendeurLookupControl.xaml
    /// </summary>
    public partial class VendeurLookupControl : UISmallLookupTouchControlBase
    {
        /// <summary>
        /// Touch picker listing the visible salespeople; the window height follows the number of
        /// items once it has rendered.
        /// </summary>
        public VendeurLookupControl()
        {
            this.InitializeComponent();

            // The host window does not exist yet in the constructor, so the hookup waits for
            // Loaded.
            Loaded += VendeurLookupControl_Loaded;
        }

        /// <summary>
        /// Déplacer la fenêtre sans alignement pour lui donner la bonne hauteur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VendeurLookupControl_Loaded(object sender, RoutedEventArgs e)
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
            // Height is set on ContentRendered because the item count is only known once the
            // module has loaded and the window has drawn its content.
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
        public VendeurLookupModule Module
        {
            get
            {
                return this.DataContext as VendeurLookupModule;
            }
        }

        #endregion

        #region Handlers ------------------------------------

        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            // A button press confirms the pick directly through the Ok command, with no separate
            // validate step.
            UICommands.Ok.Execute(null, this);
            e.Handled = true;
        }

        #endregion Handlers ------------------------------------
    }

    public class VendeurLookupModule : UICustomLookupModule<VendeurLookupModule, Vendeur, VendeurView, Guid, VendeurParams>
    {

        /// <summary>
        /// Charge les entités.
        /// </summary>
        /// <returns>La liste des vendeurs visibles.</returns>
        protected override IEnumerable<Vendeur> LoadEntities()
        {
            // Any business error from the service is thrown here rather than returning a partial
            // list.
            BusinessResult benapsis;
            List<Vendeur> vendeurs = this.InstanceFor<VendeurUIService>().DonnerListeVisible(out benapsis).ToList();
            this.ThrowBusinessResult(benapsis);
            return vendeurs;
        }

        /// <summary>
        /// Charge une entités à l'aide de son clef.
        /// </summary>
        /// <param name="key">La clef.</param>
        /// <returns>L'entité identifié par le clef.</returns>
        protected override Vendeur KeyToEntity(Guid key)
        {
            BusinessResult benapsis;
            Vendeur vendeur = this.InstanceFor<VendeurUIService>().DonnerElement(key, out benapsis);
            this.ThrowBusinessResult(benapsis);
            return vendeur;
        }

        /// <summary>
        /// Convertir une vue d'entité en son libellé.
        /// </summary>
        /// <param name="view">La vue à convertir.</param>
        /// <returns>Le libellé associé.</returns>
        protected override string ViewToText(VendeurView view)
        {
            // The label is the person's full name built from the linked physical person, not the
            // salesperson's code.
            return PersonnePhysiqueRules.NomPrenom(view.Entity.PersonnePhysique);
        }
    }

    public class VendeurParams
    {
    }
}
