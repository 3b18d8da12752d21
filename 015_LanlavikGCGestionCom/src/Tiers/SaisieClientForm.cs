using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls.Primitives;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Help;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Interaction logic for SaisieClientForm.xaml
    /// </summary>
    public partial class SaisieClientForm : UIFormGC, ISaisieClientFournisseurModule
    {
        /// <summary>
        /// Surcharge de la propriété Module de UIFormGC, afin de retourner un cast sous forme de SaisieClientModule.
        /// </summary>
        public new SaisieClientModule Module
        {
            get { return (SaisieClientModule)base.InternalModule; }
            set
            {
                base.InternalModule = value;
            }
        }

        /// <summary>
        /// Methode permettant de créer un module
        /// </summary>
        private void InitializeModule()
        {
            Module = new SaisieClientModule();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieClientForm()
        {
            // The module is created after InitializeComponent and linked back to this form before
            // the handlers are attached, so parameter events always find a module.
            this.InitializeComponent();

            this.InitializeModule();

            this.Module.SaisieClientFournisseur = this;

            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieClientForm_ParamChanged);
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieClientForm_PrepareParamChanged);
        }

        /// <summary>
        /// Runs before the parameters are applied, so the point-of-sale help key is set before the
        /// screen is shown. The help key becomes the type name with "TPV" appended, and it is only
        /// changed when the opening flag is set.
        /// </summary>
        void SaisieClientForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param != null && e.Param is ParamClientFournisseurUI && ((ParamClientFournisseurUI)e.Param).OuvertureDepuisTPV)
            {
                // permettre l'affichage de la page d'aide dédié aux tiers utilisés au TPV
                HelpProvider.SetHelpString(this, this.GetType().Name + "TPV");
            }
        }

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #region Interface ISaisieClientFournisseurModule

        /// <summary>
        /// Mise en focus de l'élément "CODE" se trouvant sur le premier onglet
        /// </summary>
        public void MettreFocusSurCode()
        {
            // Récupération du contrôle
            CoordonneesFacturationControl socClientFacturation = GCExtendedVisualTreeHelper.TrouverElementParNom<CoordonneesFacturationControl>(this.xClientContentControl, "xCoordonneesFacturation");

            // Each tab control is looked up by name and may be missing when its tab is not built.
            // Every focus call is guarded, and a missing control is skipped without error.
            if (socClientFacturation != null)
            {
                // Mise en focus du contrôle sur onglet 1 soit nom entreprise ou particulier
                socClientFacturation.DonnerFocusSurNomOuDenomination(Module.CurrentItem.TypeDenomination);
            }

            // Récupération du contrôle
            CoordonneesContactsControl socCoordonneesContacts = GCExtendedVisualTreeHelper.TrouverElementParNom<CoordonneesContactsControl>(this.xClientContentControl, "xCoordonneesContacts");

            if (socCoordonneesContacts != null)
            {
                // Mise en focus de la zone nom du contrôle onglet 2
                socCoordonneesContacts.DonnerFocusSurNom();
            }
        }

        /// <summary>
        /// Export vers Excel du contenu de la liste de la GRC
        /// </summary>
        public void ExporterContenuListeDansExcel()
        {
            // Récupération du userControl relation GRC
            RelationsGRCControl relationGRCControl = GCExtendedVisualTreeHelper.TrouverElementParNom<RelationsGRCControl>(this.xClientContentControl, "xGRCRelations");

            // On envoi l'ordre d'export Excel au data grid
            if (relationGRCControl != null)
            {
                // Export, copy and print all look the control up again on every call rather than
                // keeping a reference. When the relationship tab is absent, nothing happens.
                relationGRCControl.ExporterContenuListeDansExcel();
            }
        }

        /// <summary>
        /// Copie du contenu de la liste de la GRC dans le presse papier
        /// </summary>
        public void CopierListeDansPressePapiers()
        {
            // Récupération du userControl relation GRC
            RelationsGRCControl relationGRCControl = GCExtendedVisualTreeHelper.TrouverElementParNom<RelationsGRCControl>(this.xClientContentControl, "xGRCRelations");

            // On envoi l'ordre de copie au data grid
            if (relationGRCControl != null)
            {
                relationGRCControl.CopierListeDansPressePapiers();
            }
        }

        /// <summary>
        /// Demande d'éditer la liste des GRC
        /// </summary>
        public void ImprimerListe()
        {
            // Récupération du userControl RelationsGRCControl
            RelationsGRCControl relationGRCControl = GCExtendedVisualTreeHelper.TrouverElementParNom<RelationsGRCControl>(this.xClientContentControl, "xGRCRelations");

            // on lance l'impression
            if (relationGRCControl != null)
            {
                // The current customer's code is passed to the print so that the printed list
                // matches the open record.
                relationGRCControl.ImprimerListe(Module.CurrentItem.Code);
            }
        }

        /// <summary>
        /// Indique si l'export de la liste des gestions de relations commerciales est effectivement possible
        /// </summary>
        public bool ExporterContenuListeDansExcelCanExecute
        {
            get
            {
                // Récupération du userControl relation GRC
                RelationsGRCControl relationGRCControl = GCExtendedVisualTreeHelper.TrouverElementParNom<RelationsGRCControl>(this.xClientContentControl, "xGRCRelations");

                // Returns false when the relationship control is not found, so export is only
                // offered once that tab exists.
                return relationGRCControl != null && relationGRCControl.ExporterContenuListeDansExcelCanExecute;
            }
        }

        #endregion

        /// <summary>
        /// Evènement déclenché lorsque les paramètres envoyés au module sont modifiés
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieClientForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Si les paramètres ont savent qu'ils nous sont propres car nous sommes lacés via Shell GC
            if (e.Param != null)
            {
                Guid paramValue;
                // A typed parameter carries the full set of opening options. Any other non-null
                // parameter is read through ToString() as a Guid, and a value that does not parse
                // is ignored without error.
                if (e.Param is ParamClientFournisseurUI)
                {
                    ParamClientFournisseurUI paramClientFournisseurUI = (ParamClientFournisseurUI)e.Param;

                    if (paramClientFournisseurUI.ClientFournisseurSection != null)
                    {
                        // Si on nous passe une section on change la section dans le menu Tree View.
                        this.Module.NoeudOuverture = paramClientFournisseurUI.ClientFournisseurSection;
                    }

                    // The code is assigned even when it is null, so a typed parameter always
                    // replaces any code left from an earlier opening.
                    this.Module.ClientFournisseurCode = paramClientFournisseurUI.CodeTiers; // mise à jour du code du client ou du fournisseur

                    // si on sait déjà que l'on doit charger un client précis contenu dans le param
                    if (paramClientFournisseurUI.ClientFournisseurUI != null)
                    {
                        // The record is moved to before the import flag is read, because the next
                        // step changes CurrentItem and must act on this record.
                        Module.Manager.MoveCurrentTo(paramClientFournisseurUI.ClientFournisseurUI);
                        this.Module.AppelDepuisImportFichierExterne = paramClientFournisseurUI.OuvertureDepuisImportTiers;

                        // A record opened from an external import gets an enabled code field.
                        // Other records keep the code visibility they already had.
                        if (Module.AppelDepuisImportFichierExterne)
                        {
                            Module.CurrentItem.VisibiliteCode = RightType.Enabled;
                        }

                    }

                    // Quick entry is always overwritten by the typed parameter, so it is never
                    // carried over from a previous opening.
                    this.Module.EnSaisieRapide = paramClientFournisseurUI.EstModeRapide;

                    // The navigator and its context menu are always shown or hidden together. Both
                    // are written on each call, so a later opening without the flag shows them
                    // again.
                    if (paramClientFournisseurUI.NePasAfficherNavigateur)
                    {
                        Module.NePasAfficherNavigateur = System.Windows.Visibility.Collapsed;
                        Module.NePasAfficherContextMenu = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        Module.NePasAfficherNavigateur = System.Windows.Visibility.Visible;
                        Module.NePasAfficherContextMenu = System.Windows.Visibility.Visible;
                    }
                }
                else if (Guid.TryParse(e.Param.ToString(), out paramValue))
                {
                    this.Module.ClientFournisseurId = paramValue; // mise à jour de l'id du client ou du fournisseur
                }
            }
        }
    }
}
