/*
 * Runs the tiers import wizard window. The constructor creates an AssistantImportTiersModule,
 * gives it this window, and listens for incoming parameters so that a TypeTiersEnum sets the
 * module's tiers type. A double-click on the error log grid or a button click runs the same edit
 * path. That path saves the entity links through the module, then opens the client or supplier
 * form for the selected import line. If the form returns OK, the line's error state is cleared.
 * Cancel detaches the window from the module before running the cancel command.
 */
using System.Windows;
using System.Windows.Input;

using Lanlavik.GC.GestionCom.Import.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Tiers
{
    public partial class AssistantImportTiersForm : UIForm, IFermetureFenetreModule
    {
        /// <summary>
        /// Must run before the constructor sets Module.Fenetre, because that line reads Module.
        /// </summary>
        private void InitializeModule()
        {
            Module = new AssistantImportTiersModule();
        }

        /// <summary>
        /// A typed view over InternalModule. The getter casts, so storing any other non-null module
        /// type there makes reading Module throw InvalidCastException.
        /// </summary>
        public AssistantImportTiersModule Module
        {
            get
            {
                return (AssistantImportTiersModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        public AssistantImportTiersForm()
        {
            InitializeComponent();
            InitializeModule();
            Module.Fenetre = this;
            this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(AssistantImportTiersForm_PrepareParamChanged);
        }

        /// <summary>
        /// Only a TypeTiersEnum parameter is taken. Any other parameter is ignored and leaves the
        /// previous TypeTiers unchanged.
        /// </summary>
        private void AssistantImportTiersForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param is TypeTiersEnum)
            {
                Module.TypeTiers = (TypeTiersEnum)e.Param;
            }
        }


        #region Methodes de l'interface

        /// <summary>
        /// Deliberately empty: closing with OK needs no action here.
        /// </summary>
        public void FermerFenetreOk(object param)
        {
        }

        public void FermerFenetreCancel(object param)
        {
            // The module's link to the window is dropped before the cancel command is executed on
            // this form.
            Module.Fenetre = null;
            UICommands.Cancel.Execute(null, this);
        }

        #endregion

        private void XDataGridJournalErrEntite_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ModifierClientFournisseur();
        }

        /// <summary>
        /// Shared by the double-click and the button. The save result is passed to
        /// CheckBusinessResult before any dialog is opened.
        /// </summary>
        private void ModifierClientFournisseur()
        {
            //Enregistre les liens sur les Tiers si ce n'est pas déjà fait.
            BusinessResult resultat = Module.LancerEnregistrementEntitesNecessaire();

            Module.CheckBusinessResult(resultat);
            ParamClientFournisseurUI param = new ParamClientFournisseurUI();

            // Nothing happens when no import line is selected.
            if (Module.CurrentItem.ListeImportTierUI.CurrentItem != null)
            {
                param.OuvertureDepuisImportTiers = true;
                ClientFournisseurUI clientFournisseur;
                // If the line's TiersId has no entry in DicoClientFournisseurUI, no form opens.
                if (Module.DicoClientFournisseurUI.TryGetValue(Module.CurrentItem.ListeImportTierUI.CurrentItem.TiersId, out clientFournisseur))
                {
                    param.ClientFournisseurUI = clientFournisseur;
                    param.NePasAfficherNavigateur = true;

                    // Only Client and Fournisseur open a form; any other TiersType does nothing.
                    if (Module.TypeTiers == TypeTiersEnum.Client)
                    {
                        if (SaisieClientFormProxy.Instance.ShowDialog(param) == DialogResult.OK)
                        {
                            // The reset sits between BeginEdit and EndEdit so both fields are
                            // committed as one edit. If the form is closed without OK, the line
                            // keeps its error.
                            Module.CurrentItem.ListeImportTierUI.CurrentItem.BeginEdit();
                            Module.CurrentItem.ListeImportTierUI.CurrentItem.EstEnErreur = false;
                            Module.CurrentItem.ListeImportTierUI.CurrentItem.MessageErreur = string.Empty;
                            Module.CurrentItem.ListeImportTierUI.CurrentItem.EndEdit();
                        }
                    }
                    else if (Module.TypeTiers == TypeTiersEnum.Fournisseur)
                    {
                        if (SaisieFournisseurFormProxy.Instance.ShowDialog(param) == DialogResult.OK)
                        {
                            Module.CurrentItem.ListeImportTierUI.CurrentItem.BeginEdit();
                            Module.CurrentItem.ListeImportTierUI.CurrentItem.EstEnErreur = false;
                            Module.CurrentItem.ListeImportTierUI.CurrentItem.MessageErreur = string.Empty;
                            Module.CurrentItem.ListeImportTierUI.CurrentItem.EndEdit();
                        }
                    }
                }
            }
        }

        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            ModifierClientFournisseur();
        }
    }
}
