using System;
using System.Windows.Controls;
using System.Windows;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common.Entities;
using ErrorHandler = Lanlavik.Data.ErrorHandler;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Logique d'interaction pour SaisieParametresRegionauxForm.xaml
    /// </summary>
    public partial class SaisieParametresRegionauxForm
    {
        #region InitializeModule

        /// <summary>
        /// Initialises le module de la vue.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieParametresRegionauxModule();
        }

        #endregion InitializeModule

        #region Module

        /// <summary>
        /// Obtient ou définit le module associé à la vue.
        /// </summary>
        public new SaisieParametresRegionauxModule Module
        {
            // The cast fails if InternalModule is set to any other module type, so only assign
            // SaisieParametresRegionauxModule.
            get { return (SaisieParametresRegionauxModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        #endregion Module

        #region Constructeur
        /// <summary>
        /// Initialise une nouvelle instance de la classe.
        /// </summary>
        public SaisieParametresRegionauxForm()
        {
            InitializeComponent();
            // The module must be created after InitializeComponent and before any handler that
            // reads this.Module can run.
            this.InitializeModule();

            // The handler is attached to this form's own lookup entry, so the filter applies only
            // to LkParamRegion.
            ParamRegionLookupModule.LookupEvents[this.LkParamRegion].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ParamRegionLookupFilter>>(this.SaisieParametresRegionauxForm_Initialize);
        }

        #endregion Constructeur

        #region SaisieParametresRegionauxForm_Initialize
        /// <summary>
        /// Initialisation des items du modal
        /// </summary>
        /// <param name="sender">Object sender (le lookup)</param>
        /// <param name="e">Arguments d'initialisation du lookup</param>
        private void SaisieParametresRegionauxForm_Initialize(object sender, InitializeLookupModuleEventArgs<ParamRegionLookupFilter> e)
        {
            // Every time the lookup initialises, its filter is set to SansRegionPerso, which
            // limits which regions can be offered as a copy source.
            e.Params.TypeChgt = ParametreCst.TypeChgtLkParamRegion.SansRegionPerso;
        }

        #endregion SaisieParametresRegionauxForm_Initialize

        #region LkParamRegion_Commited
        /// <summary>
        /// Reprend les paramètres de la région sélectionnée dans le lookup.
        /// </summary>
        /// <param name="sender">Le lookup</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void LkParamRegion_Commited(object sender, EventArgs e)
        {
            // A commit with nothing selected does nothing, and the current settings are kept.
            if (this.LkParamRegion.SelectedKey != null)
            {
                // The chosen key is stored on the module before the copy, so the module knows
                // which region was the source. The key is cast to string, so the lookup's keys
                // must be strings.
                this.Module.idLkParamRegion = (string)this.LkParamRegion.SelectedKey;
                ParamRegion paramRegion = this.Module.ChargerParamRegionParId((string)this.LkParamRegion.SelectedKey);
                this.Module.ReprendreParametresAutreRegion(paramRegion);
            }
        }

        #endregion LkParamRegion_Commited

        #region CB_ReprendreRegion_Checked
        /// <summary>
        /// Méthode appelé par l'evenement Checked du control ExtendedCheckBox
        /// </summary>
        /// <param name="sender">Le controle ExtendedCheckBox renseigné</param>
        /// <param name="e">Evenement de l'objet sender (ExtendedCheckBox)</param>
        private void CB_ReprendreRegion_Checked(object sender, RoutedEventArgs e)
        {
            this.LkParamRegion.IsEnabled = true;
        }

        #endregion CB_ReprendreRegion_Checked

        #region CB_ReprendreRegion_Unchecked
        /// <summary>
        /// Méthode appelé par l'evenement Unchecked du control ExtendedCheckBox
        /// </summary>
        /// <param name="sender">Le controle ExtendedCheckBox renseigné</param>
        /// <param name="e">Evenement de l'objet sender (ExtendedCheckBox)</param>
        private void CB_ReprendreRegion_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unticking only disables the lookup. Settings already copied from another region stay
            // in place.
            this.LkParamRegion.IsEnabled = false;
        }

        #endregion CB_ReprendreRegion_Unchecked

        #region xCBUtilisationSucre_Unchecked
        /// <summary>
        /// Méthode appelé par l'evenement Unchecked du control ExtendedCheckBox
        /// </summary>
        /// <param name="sender">Le controle ExtendedCheckBox renseigné</param>
        /// <param name="e">Evenement de l'objet sender (ExtendedCheckBox)</param>
        private void xCBUtilisationSucre_Unchecked(object sender, RoutedEventArgs e)
        {
            // CurrentItem and its ParamRegionDetails are read without a null check, so this
            // handler expects an entity to be loaded before the box can be unticked.
            if (this.Module.CurrentItem.ParamRegionDetails.IsEditing)
            {
                // Clearing the sugar-tax payment period only while the details are in edit mode
                // means an Unchecked raised while the entity is not being edited, such as when the
                // form loads, leaves the stored period untouched.
                this.Module.CurrentItem.ParamRegionDetails.PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.Aucune;
            }
        }

        #endregion xCBUtilisationSucre_Unchecked

        #region AfficherSaisieModale
        /// <summary>
        /// Affiche la fenêtre de saisie paramètres régionaux
        /// </summary>
        /// <param name="paramRegion">Paramètres régionaux</param>
        /// <param name="entrFiscId">Identifiant de l'entreprise fiscale.</param>
        /// <param name="estDematDRM">Définit si l'entreprise est en démat DRM.</param>
        /// <returns>Retourne le résultat du du modal</returns>
        public DialogResult AfficherSaisieModale(ParamRegion paramRegion, Guid entrFiscId, bool estDematDRM) //SA_261
        {
            // Cas où les paramètres régionaux existent déjà
            this.LkParamRegion.IsEnabled = false;
            // The company id and DRM flag are set before CurrentEntity, so they are already in
            // place if assigning the entity triggers module logic that reads them.
            this.Module.EntrFiscId = entrFiscId;                                   //SA_261
            this.Module.EstDematDRM = estDematDRM;
            this.Module.CurrentEntity = paramRegion;
            DialogResult resultat;

            //FG_Déclarer : Uniquement la TIVP 2017 reprise Lanlavik que l'on peut modifier
            if (paramRegion.EstParamRegionLanlavik)
            {
                // Sets whose EstParamRegionLanlavik flag is true get only OK/Cancel. Every other
                // set also gets the Yes button, so it can be saved as well as confirmed.
                resultat = this.ShowDialog(Windows.Host.DialogHostButton.OkCancel);
            }
            else
            {
                resultat = this.ShowDialog(Windows.Host.DialogHostButton.Yes |
                                           Windows.Host.DialogHostButton.SaveCancel);
            }
            return resultat;
        }

        #endregion AfficherSaisieModale
    }
}
