/*
 * A WPF dialog that shows a summary of the documents a connector has to receive and lets the user
 * receive them. When a parameter arrives, the module initialises its context from an
 * InfoFenetreConnecteur, the documents grid is bound to a list chosen by connector type, and the
 * dialog buttons are built according to whether there is anything to receive. The Loaded handler
 * closes the window if that initialisation asked for it. Ok or Recevoir runs the module's
 * check-and-save step and closes the dialog only when it succeeds.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Settings;
using Lanlavik.GC.GestionCom.Entities.Import.Connecteurs;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieRecapitulatifReceptionConnecteurForm : UIFormGC
    {
        /// <summary>
        /// Set from the result of InitialiserContexte when the parameter changes; it is only read
        /// in Loaded, so it must be set before Loaded fires to close the window.
        /// </summary>
        private bool _fermerFenetre = false;

        public SaisieRecapitulatifReceptionConnecteurForm()
        {
            this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(SaisieRecapitulatifReceptionConnecteurForm_ParamChanged);
            this.DialogButtonClick += new DialogHostButtonClickEventHandler(SaisieRecapitulatifReceptionConnecteurForm_DialogButtonClick);
            this.Loaded += new RoutedEventHandler(this.SaisieRecapitulatifReceptionConnecteurForm_Loaded);
            this.InitializeComponent();

            // The module is created after InitializeComponent; until then ParamChanged sees a null
            // Module and ignores the parameter.
            InitializeModule();
        }

        private void SaisieRecapitulatifReceptionConnecteurForm_Loaded(object sender, RoutedEventArgs e)
        {
            if (_fermerFenetre)
            {
                this.Close();
            }
        }

        private void SaisieRecapitulatifReceptionConnecteurForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            // Ok is only offered when there is nothing to receive, and Recevoir otherwise, so both
            // buttons lead to the same step; if ControlerEtEnregistrer returns false, the dialog
            // stays open.
            if (e.Action == DialogHostFlags.Ok || e.Action == DialogHostFlags.Recevoir)
            {
                if (this.Module.ControlerEtEnregistrer())
                {
                    this.Close();
                }
            }
        }

        private void SaisieRecapitulatifReceptionConnecteurForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (this.Module != null)
            {
                InfoFenetreConnecteur infoFenetreConnecteur = e.Param as InfoFenetreConnecteur;
                if (infoFenetreConnecteur != null)
                {
                    //Indentifie si la fenêtre doit s'ouvrir ou non
                    this._fermerFenetre = this.Module.InitialiserContexte(infoFenetreConnecteur);

                    DataLink link;
                    //récupère les documents dans le DG des documents
                    if (this.Module.TypeConnecteur == TypeConnecteurEnum.Karnott)
                    {
                        link = new DataLink("ListeDocumentConnecteurKarnott");
                    }
                    else
                    {
                        link = new DataLink("ListeDocumentConnecteur");
                    }
                    DataLinkOperations.SetBinding(this.xDataGridReceptionDocuments, ItemsControl.ItemsSourceProperty, link);
                }

                // This runs whenever the module exists, even if the parameter is not an
                // InfoFenetreConnecteur.
                InitialiserBoutons(Module.MessageAucuneDonneesAReceptionnerVisibilite == Visibility.Visible);
            }
        }

        /// <summary>
        /// With nothing to receive, only Ok is added; otherwise a Recevoir button with localised
        /// text and an icon is added, followed by Cancel.
        /// </summary>
        private void InitialiserBoutons(bool aucuneDonneeAReceptionner)
        {
            if (aucuneDonneeAReceptionner)
            {
                this.SpecificButtonDescriptions.Add(new DialogButtonDescription()
                {
                    Button = DialogHostFlags.Ok
                });
            }
            else
            {
                this.SpecificButtonDescriptions.Add(new DialogButtonDescription()
                {
                    Button = DialogHostFlags.Recevoir,
                    Content = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.Recevoir"),
                    Icon = System.Windows.Application.Current.Resources["IconeImportPrescriptionSanitaire"] as ImageSource

                });
                this.SpecificButtonDescriptions.Add(new DialogButtonDescription()
                {
                    Button = DialogHostFlags.Cancel
                });
            }
            
        }

        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<SaisieRecapitulatifReceptionConnecteurModule>();
        }

        /// <summary>
        /// Hides the base Module and exposes InternalModule, set in InitializeModule, as the
        /// concrete module type.
        /// </summary>
        public new SaisieRecapitulatifReceptionConnecteurModule Module
        {
            get { return (SaisieRecapitulatifReceptionConnecteurModule)this.InternalModule; }
        }
    }
}
