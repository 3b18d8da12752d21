/*
 * Provides the touch lookup that lists billing companies (EntrepriseFacturante) for a till. When
 * the control loads, it records in the module whether it is shown by a touch presenter. It then
 * waits for the host window's ContentRendered event to move that window by a height computed from
 * the module's item count. The module loads the companies. For the two till kinds, it keeps only
 * companies that take part in the site's open till day. A company button confirms the choice
 * through the Ok command.
 */
namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Touch;
    using System;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Logique d'interaction pour CaisseSocieteLookupControl.xaml
    /// </summary>
    public partial class CaisseSocieteLookupControl : UISmallLookupTouchControlBase
    {
        public CaisseSocieteLookupControl()
        {
            this.InitializeComponent();
            // Window lookup is done on Loaded because Window.GetWindow needs the control to be
            // attached to a window, which is not yet the case in the constructor.
            this.Loaded += CaisseSocieteLookupControl_Loaded;
        }

        /// <summary>
        /// Déplacer la fenêtre sans alignement pour lui donner la bonne hauteur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CaisseSocieteLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag is recomputed on every Loaded, so the module follows the presenter
            // currently displaying xDisplay.
            if (UIManager.GetPresenter(this.xDisplay) is UITouchPresenter)
            {
                Module.EstModeTouch = true;
            }
            else
            {
                Module.EstModeTouch = false;
            }
            // The window move is deferred to ContentRendered rather than done here.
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
            // If the DataContext is not yet a CaisseSocieteLookupModule, the handler stays
            // subscribed and tries again on a later ContentRendered.
            if (win != null && Module != null)
            {
                int nbItems = this.Module.Items.Count;
                int hauteur = TouchLookupHelper.HauteurLookup(nbItems);
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, hauteur);
                // Unsubscribing after one successful move keeps later renders from shifting the
                // window again.
                win.ContentRendered -= Win_ContentRendered;
            }
        }

        #region Properties ----------------------------------

        /// <summary>
        /// Obtient le module de recherche en cours d'édition.
        /// </summary>
        /// <value>The module.</value>
        public CaisseSocieteLookupModule Module
        {
            get
            {
                // Yields null when the DataContext is unset or of another type.
                return this.DataContext as CaisseSocieteLookupModule;
            }
        }

        #endregion

        #region Handlers ------------------------------------

        private void XButtonSociete_Click(object sender, RoutedEventArgs e)
        {
            // Routing Ok from this control confirms the current selection; marking the click
            // handled stops it bubbling further.
            UICommands.Ok.Execute(null, this);
            e.Handled = true;
        }

        #endregion Handlers ------------------------------------
    }

    /// <summary>
    /// Module de recherche des caisses sociétés
    /// </summary>
    public class CaisseSocieteLookupModule : UICustomLookupModule<CaisseSocieteLookupModule, EntrepriseFacturante, Guid, CaisseSocieteFiltre>
    {
        #region Propriétés ------------------------------------

        public bool EstModeTouch { get; set; }
        public bool EstSocieteOuverte { get; set; }

        #endregion Propriétés ------------------------------------

        protected override System.Collections.Generic.IEnumerable<EntrepriseFacturante> LoadEntities()
        {
            string kind = this.CurrentKind.Id;

            var benapsisListSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();

            if (benapsisListSociete.IsSuccess)
            {
                // Any other kind returns every company without filtering.
                if (kind == TPVCst.KindLookup.SocieteCaisse || kind == TPVCst.KindLookup.SocieteCaisseMultiOuv)
                {
                    var benapsisListJC = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(this.Params.Entity.SiteId);

                    // Because of the merge, the IsSuccess test below also reflects the till-day
                    // lookup.
                    benapsisListSociete.Merge(benapsisListJC);

                    if (benapsisListSociete.IsSuccess && benapsisListJC.Value != null && benapsisListJC.Value.EstOuverte)
                    {
                        // The inner join keeps each company whose Id matches a SocieteId in the
                        // open day. For example, companies A, B and C with day entries for A and C
                        // give A and C. A company listed twice in the day would appear twice.
                        benapsisListSociete.Value = benapsisListSociete.Value.Join(
                            benapsisListJC.Value.ListeJourneeCaisseSociete,
                            societe => societe.Id,
                            journeeCaisseSociete => journeeCaisseSociete.SocieteId,
                            (societe, journeeCaisseSociete) => societe);
                    }
                }
            }

            // This runs on both success and failure, before Value is returned.
            this.CheckBusinessResult(benapsisListSociete);

            return benapsisListSociete.Value;
        }

        protected override EntrepriseFacturante KeyToEntity(Guid key)
        {
            BusinessResult benapsis;
            // The key is the company Guid, resolved through the same UI service that loads the
            // list.
            EntrepriseFacturante entrepriseFacturante = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(key, out benapsis);
            this.CheckBusinessResult(benapsis);
            return entrepriseFacturante;
        }

        protected override string ViewToText(Windows.Data.EntityViewBase<EntrepriseFacturante> view)
        {
            // The text shown for a company is its Dossier code.
            return view.Entity.Dossier.Code;
        }
    }
}
