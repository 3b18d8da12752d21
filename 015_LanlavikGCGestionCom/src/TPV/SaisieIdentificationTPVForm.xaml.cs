namespace Lanlavik.GC.GestionCom.TPV
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Media;
    using Lanlavik.Windows.Touch;

    /// <summary>
    /// Logique d'interaction pour SaisieIdentificationTPVForm.xaml
    /// </summary>
    [UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.ConsultationGestionCom, "pb au niveau du colla qui n'est pas présent dans paradox dans la table colla")]
    public partial class SaisieIdentificationTPVForm : UIFormGC
    {
        /// <summary>
        /// Le module de la modale.
        /// </summary>
        public new SaisieIdentificationTPVModule Module
        {
            get { return (SaisieIdentificationTPVModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Initialise le module.
        /// </summary>
        /// <param name="siteId">Identifiant du site</param>
        private void InitializeModule(Guid siteId)
        {
            /* Création du Module pour sa gestion */
            this.Module = UIModuleFactory.CreateModule<SaisieIdentificationTPVModule>(new TPVModuleOption("TPVModuleOption", true)
            {
                SiteId = siteId
            });
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieIdentificationTPVForm()
        {
            this.InitializeComponent();

            // The module is built only when a ParamIdentificationUI arrives, so Module is unset
            // until then.
            this.PrepareParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(this.SaisieIdentificationTPVForm_PrepareParamChanged);
            this.Closing += new CancelEventHandler(this.SaisieIdentificationTPVForm_Closing);
            
            this.Loaded += this.SaisieIdentificationTPVForm_Loaded;
        }

        /// <summary>
        /// Quand la modale est totalement affichée on modifie la position de la fenetre par le parent window
        /// </summary>
        /// <param name="sender">Formulaire chargé</param>
        /// <param name="e">EventArgs</param>
        private void SaisieIdentificationTPVForm_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this.xLookupCollaborateur);
            // The window is moved only once it has rendered, since its size and position are then
            // final.
            window.ContentRendered += this.Win_ContentRendered;
        }
        private void Win_ContentRendered(object sender, EventArgs e)
        {
            Window win = sender as Window;
            if (win != null)
            {
                // Unsubscribes after the first move so later renders do not shift the window
                // again.
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, 20);
                win.ContentRendered -= this.Win_ContentRendered;
            }
        }

        #region Methode

        /// <summary>
        /// Quand on essai de fermer la fenetre avec le dialogResult à OK et qu'on ne peut pas valider l'identification,
        /// une nouvelle boucle se génère pour avoir une information correcte du module
        /// </summary>
        /// <param name="sender">objet contenant la modale</param>
        /// <param name="e">CancelEventArgs</param>
        private void SaisieIdentificationTPVForm_Closing(object sender, CancelEventArgs e)
        {           
            // Si l'on essai de fermer avec OK et que l'élément est null
            if (this.DialogResult == DialogResult.OK &&
                Module.IdentificationEnRetour.VendeurId.IsNullOrEmpty())
            {
                // Runs only when OK is pressed without a seller, so a seller id is set before OK
                // can close, unless the seller list is empty.
                BusinessResult result;
                List<Vendeur> lstVendeur = this.Module.InstanceFor<VendeurUIService>(VendeurUIService.DefaultDescription).DonnerListe(out result).ToList();

                if (result.IsSuccess)
                {
                    // With several sellers the user picks one; with a single seller it is taken
                    // directly.
                    if (lstVendeur.Count > 1)
                    {
                        LookupHelper helper = LookupHelper.CreateHelper();
                        helper.KindId = "GC.GestionCom.VendeurTPV";
                        helper.SetPresenter(UITouchPresenter.Instance);

                        System.Collections.IList listeVendeur = helper.Show();

                        // An empty pick cancels the close, so the identification dialog stays open
                        // and asks again.
                        if (listeVendeur.Count != 0)
                        {
                            // The lookup returns the chosen seller's id as text, which is parsed
                            // into a Guid.
                            Vendeur vendSelected = this.Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).VendeurUIService.DonnerElement(new Guid(listeVendeur[0].ToString()), out result);
                            this.Module.ThrowBusinessResult(result);

                            if (vendSelected != null)
                            {
                                Module.IdentificationEnRetour.VendeurId = vendSelected.Id;
                            }
                        }
                        else
                        {
                            // si le lookup de selection du vendeur ne renvoi aucune data, une nouvelle boucle de demande d'identification dans l'uiForm se lance
                            // par appel du CNX en cours
                            e.Cancel = true;
                        }
                    }
                    else if (lstVendeur.Count == 1)
                    {
                        // Reached when the list holds exactly one seller.
                        Module.IdentificationEnRetour.VendeurId = lstVendeur[0].Id;
                    }
                }
            }
        }

        /// <summary>
        /// Evènement levé lorsque les parametres du module sont changés
        /// </summary>
        /// <param name="sender">Formulaire concerné.</param>
        /// <param name="e">ParamChangeEventArgs.</param>
        private void SaisieIdentificationTPVForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param is ParamIdentificationUI)
            {
                ParamIdentificationUI param = (ParamIdentificationUI)e.Param;

                // AppliquerDonnees : Update des valeurs à envoyées au module 
                InitializeModule(param.SiteId);

                // The title tells apart unlocking the till from a first identification.
                if (param.EstAppeleDepuisVerouillage)
                {
                    this.Title = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieIdentificationTPVForm.Verrouillage");
                }
                else
                {
                    this.Title = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieIdentificationTPVForm.Identification");
                }

                Module.SaisieDepuisTickets(param);
            }
        }

        /// <summary>
        /// Fermeture la modale IdentificationTPV
        /// </summary>
        public void FermerModale()
        {
            // Closes through the Cancel command, so the dialog result is not OK and the seller
            // check in Closing is skipped.
            UICommands.Cancel.Execute(null, this);
        }

        /// <summary>
        /// Focus sur le champ Mdp
        /// </summary>
        public void FocusMdp()
        {
            this.xtbMdp.Focus();
            // Selecting all lets the next typed password replace the old text.
            this.xtbMdp.SelectAll();
        }

        #endregion

        private void Identification_Loaded(object sender, RoutedEventArgs e)
        {
            // Changement de style si demande de déverrouillage TPV
            if (this.Module.Verrouiller)
            {
                // In lock mode only, the border inside the hosting dialog gets rounded bottom
                // corners; this relies on the form sitting directly in a DialogHost.
                DependencyObject identification = (sender as UIFormGC).Parent as DialogHost;
                DependencyObject adornerDecorator = ExtendedVisualTreeHelper.GetChildByType(typeof(AdornerDecorator), identification);
                DependencyObject border = ExtendedVisualTreeHelper.GetChildByType(typeof(System.Windows.Controls.Border), adornerDecorator);
                System.Windows.Controls.Border bord = border as System.Windows.Controls.Border;
                bord.CornerRadius = new System.Windows.CornerRadius(0, 0, 10, 10);
            }
        }
    }
}
