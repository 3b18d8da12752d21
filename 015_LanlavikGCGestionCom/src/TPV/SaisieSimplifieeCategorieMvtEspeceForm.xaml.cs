namespace Lanlavik.GC.GestionCom.TPV
{
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Input;
    using Lanlavik.ComponentModel;
    using System;
    using System.Collections.Generic;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Compta.Lookup.TVA;
    using Lanlavik.GC.GestionCom.Compta;
    using Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspece;
    using Lanlavik.GC.GestionCom.Compta.Lookup.Compte;
    using System.Windows.Data;
    using System.Linq;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Interaction logic for SaisieSimplifieeCategorieMvtEspeceForm.xaml
    /// </summary>
    public partial class SaisieSimplifieeCategorieMvtEspeceForm : UIForm
    {
        /// <summary>
        /// Initialise le module de l'UI.
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<SaisieSimplifieeCategorieMvtEspeceModule>();
        }

        /// <summary>
        /// Retourne le module de cet UI.
        /// </summary>
        public SaisieSimplifieeCategorieMvtEspeceModule Module
        {
            get
            {
                return (SaisieSimplifieeCategorieMvtEspeceModule)this.InternalModule;
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SaisieSimplifieeCategorieMvtEspeceForm()
        {
            this.InitializeComponent();
            InitializeModule();
            // Subscribed after InitializeModule so that Module is already set when the handler
            // calls RenseignerCategorieAvecParametre.
            this.PrepareParamChanged += this.SaisieSimplifieeCategorieMvtEspeceForm_PrepareParamChanged;
        }

        /// <summary>
        /// Préparation des paramètres de l'UI.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void SaisieSimplifieeCategorieMvtEspeceForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Any other parameter type is ignored, so the category keeps its default type and
            // company.
            if (e.Param is ParamCategorieMvtEspUI)
            {
                Module.RenseignerCategorieAvecParametre(e.Param as ParamCategorieMvtEspUI);
            }

            // Focus is set on the label whether or not a parameter was applied.
            this.PositionnerFocusLibelle();
        }

        /// <summary>
        /// Positionnement du focus sur le libellé
        /// </summary>
        public void PositionnerFocusLibelle()
        {
            UIFocusManager.SetFocus(this.x_TextBox_Libelle);
        }
    }

    /// <summary>
    /// Module de la boîte de dialogue de saisie simplifiée des mouvements d'espèces
    /// </summary>
    public class SaisieSimplifieeCategorieMvtEspeceModule : UIItemModuleGC<TPVCategorieMvtEspeceUI, TPVCategorieMvtEspeceUIView>
    {
        #region Attributs Privés
        /// <summary>
        /// Paramètre de la boîte du dialogue qui a été renseigné par l'appelant
        /// </summary>
        private ParamCategorieMvtEspUI _param;
        #endregion
        
        /// <summary>
        /// code de la fonctionnalité du GC pour la consultation
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            // All four rights (consultation, creation, modification, deletion) use the same POS
            // parameters feature code. Whoever can open the POS parameters can use this dialog in
            // every mode.
            get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametresTpv; }
        }

        /// <summary>
        /// code de la fonctionnalité du GC pour la création
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametresTpv; }
        }

        /// <summary>
        /// code de la fonctionnalité du GC pour la modification
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametresTpv; }
        }

        /// <summary>
        /// code de la fonctionnalité du GC pour la suppression
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametresTpv; }
        }

        #region LookupHelper
        /// <summary>
        /// LookupHelper du compte
        /// </summary>
        public LookupHelper LookupHelperCompte { get; set; }

        /// <summary>
        /// LookupHelper du code TVA
        /// </summary>
        public LookupHelper LookupHelperTVA { get; set; }

        /// <summary>
        /// LookupHelper du taux de TVA
        /// </summary>
        public LookupHelper LookupHelperTauxTVA { get; set; }
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur initialisant un nouveau module de la boîte de dialogue de saisie simplifiée des mouvements d'espèces
        /// </summary>
        public SaisieSimplifieeCategorieMvtEspeceModule()
            : base()
        {
            // Saving goes through Manager_SaveExecuted, which adds the category to the site's cash
            // register parameters.
            this.Manager.SaveExecuted += this.Manager_SaveExecuted;

            // Initialisation du LookupHelper du compte
            this.LookupHelperCompte = Lanlavik.Windows.Controls.LookupHelper.CreateHelper(this);
            this.LookupHelperCompte.KindId = "GC.GestionCom.Compte";
            // Each lookup gets its filters from the current category when it opens, so the values
            // it shows depend on the type and company set by RenseignerCategorieAvecParametre.
            CompteLookupModule.LookupEvents[this.LookupHelperCompte].Initialize += this.LookupCompteInitialize;

            // Initialisation du LookupHelper de la TVA
            this.LookupHelperTVA = Lanlavik.Windows.Controls.LookupHelper.CreateHelper(this);
            this.LookupHelperTVA.KindId = "GC.GestionCom.Tva";
            TvaLookupModule.LookupEvents[this.LookupHelperTVA].Initialize += this.LookupCodeTVAInitialize;

            // Initialisation du LookupHelper du taux de TVA
            this.LookupHelperTauxTVA = Lanlavik.Windows.Controls.LookupHelper.CreateHelper(this);
            this.LookupHelperTauxTVA.KindId = "GC.GestionCom.TauxTva";
            TauxTvaLookupModule.LookupEvents[this.LookupHelperTauxTVA].Initialize += this.LookupTauxTVAInitialize;

            // Assigns the caller's site to each new category view. The site is only available once
            // a parameter has been received.
            TPVCategorieMvtEspeceView.TPVCategorieMvtEspeceViewInstance.Initialized
            += this.TPVCategorieMvtEspeceViewInstance_Initialized;

        }

        /// <summary>
        /// Evénement initialisé dans la view de TPVCategorieMvtEspece
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Evénement expédié avec l'EntityView</param>
        private void TPVCategorieMvtEspeceViewInstance_Initialized(object sender,
                                                                                                    EntityInstancePropertyInitializedEventArgs<TPVCategorieMvtEspece,
                                                                                                    TPVCategorieMvtEspeceView> e)
        {
            // With no parameter, SiteId keeps whatever value the view had when it was initialized.
            if (this._param != null)
            {
                e.EntityView.SiteId = this._param.SiteId;
            }
        }

        #endregion

        #region Chargement

        /// <summary>
        /// Effectue les actions de fin d'initialisation du module.
        /// </summary>
        public override void OnInitialized()
        {
            // Add runs after base initialization so that CurrentItem exists before the parameter
            // is applied and before any lookup reads it.
            base.OnInitialized();
            
            // Démarre la création d'une nouvelle catégorie de mouvement
            this.Manager.Add();
        }

        /// <summary>
        /// Lookup du taux de TVA des catégories de mouvement monétaire
        /// </summary>
        /// <param name="sender">Helper du Lookup</param>
        /// <param name="e">Evenement</param>
        private void LookupTauxTVAInitialize(object sender, InitializeLookupModuleEventArgs<TauxTvaParams> e)
        {
            // Rates are filtered on the invoicing company, the working date and the VAT code
            // already chosen. Picking the code first narrows this list.
            e.Params.SocieteId = this.CurrentItem.TPVCategorieMvtEspece.EntrepriseFacturanteId;
            e.Params.Date = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
            e.Params.CodeTva = this.CurrentItem.TPVCategorieMvtEspece.CodeTva;
            // Only rates that exist for that code can be chosen.
            e.Params.EstAutoriseTvaInexistante = false;
        }

        /// <summary>
        /// Lookup du code TVA des catégories de mouvement monétaire
        /// </summary>
        /// <param name="sender">Helper du Lookup</param>
        /// <param name="e">Evenement</param>
        private void LookupCodeTVAInitialize(object sender, InitializeLookupModuleEventArgs<TvaParams> e)
        {
            // Only VAT due for the category's invoicing company is offered, and the user cannot
            // switch company or remove the filter.
            e.Params.AfficherToutesLesTva = false;
            e.Params.TypeTva = TypeTVA.TVADue;
            e.Params.ChangementSocieteInterdit = true;
            e.Params.EtalonVisible = false;
            e.Params.Societe = this.CurrentItem.TPVCategorieMvtEspece.EntrepriseFacturanteId;
            e.Params.FiltrerToutesLesTvaInterdit = true;
        }

        /// <summary>
        /// Lookup du numéro de compte des catégories de mouvement monétaire
        /// </summary>
        /// <param name="sender">Helper du Lookup</param>
        /// <param name="e">Evenement</param>
        private void LookupCompteInitialize(object sender, InitializeLookupModuleEventArgs<CompteParams> e)
        {
            e.Params.EtalonVisible = false;

            // The account range follows the category type. Cash in (ENC) uses class 7. Cash out
            // (CRE) and loss (PERTE) use class 6. Any other type leaves the range at the lookup's
            // default.
            switch (this.CurrentItem.TPVCategorieMvtEspece.TypeCategorieCaisse)
            {
                case TPVCst.TypeCategorieCaisseEnum.ENC:
                    e.Params.IntervalleCompte = IntervalleCompteEnum.Classe7;
                    break;

                case TPVCst.TypeCategorieCaisseEnum.CRE:
                    e.Params.IntervalleCompte = IntervalleCompteEnum.Classe6;
                    break;

                case TPVCst.TypeCategorieCaisseEnum.PERTE:
                    e.Params.IntervalleCompte = IntervalleCompteEnum.Classe6;
                    break;

                default:
                    break;
            }

            e.Params.ChangementSocieteInterdit = true;
            e.Params.Societe = this.CurrentItem.TPVCategorieMvtEspece.EntrepriseFacturanteId;
            // The lookup also accepts account numbers that are not in its list.
            e.Params.AutoriserNouvellesValeurs = true;
        }

        /// <summary>
        /// Mise à jour de la catégorie de mouvement monétaire
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // The cash register parameters are read for the site received from the caller. The
            // category is attached to that record.
            BusinessResult<ParamGenCaisse> brParam = this.InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).DonnerElementParSiteId(this._param.SiteId);

            // If that read fails, nothing is saved and the list is not invalidated.
            if (this.CheckBusinessResult(brParam))
            {
                // Only cash-in categories keep VAT data. Every other type is stripped of its VAT
                // rate and VAT code, and its extra-accounting type is forced to Societe. This
                // happens before the add call, so whatever was entered in the VAT fields never
                // reaches the stored record.
                if (CurrentEntity.TPVCategorieMvtEspece.TypeCategorieCaisse != TPVCst.TypeCategorieCaisseEnum.ENC)
                {
                    CurrentEntity.TPVCategorieMvtEspece.TauxTva = null;
                    CurrentEntity.TPVCategorieMvtEspece.TypeDonneeExtraComptable = TPVCst.TypeDonneeExtraComptableEnum.Societe;
                    CurrentEntity.TPVCategorieMvtEspece.CodeTva = string.Empty;
                }

                // The category is added under the parameter record's Id and SiteId as returned by
                // the service, not under the caller's values.
                BusinessResult brAction = ServiceProviderHelper<IParamGenCaisseService>.Instance.AjouterTPVCategorieMvtEspecePremierOrdre(this.CurrentEntity.TPVCategorieMvtEspece, brParam.Value.Id, brParam.Value.SiteId);

                if (this.CheckBusinessResult(brAction))
                {
                    // The cached parameter list is dropped only on a successful add, so the next
                    // read reloads it with the new category.
                    this.InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).InvaliderListe();
                }
            }

            // The type is written back to the caller's parameter even when the read or the add
            // failed. The caller can read it once the dialog closes.
            if (_param != null)
            {
                // Renvoie le type de catégorie de mouvement monétaire à ParamCategorieMvtEspIU
                _param.TypeCategorieCaisse = CurrentEntity.TPVCategorieMvtEspece.TypeCategorieCaisse;
            }
        }
        #endregion

        #region Dialog Fonctions

        /// <summary>
        /// Initialise la catégorie de mouvement avec le param passé à l'appel de la boîte de dialogue
        /// </summary>
        /// <param name="paramCategorieMvtEspUI">paramCategorieMvtEspUI</param>
        public void RenseignerCategorieAvecParametre(ParamCategorieMvtEspUI paramCategorieMvtEspUI)
        {
            // The parameter is kept for the site assignment and for the save handler.
            this._param = paramCategorieMvtEspUI;
            // SetValueWithoutEdit sets the type and invoicing company without opening an edit on
            // the category. The lookup filters read these two values.
            this.CurrentItem.TPVCategorieMvtEspece.SetValueWithoutEdit<TPVCategorieMvtEspeceView, TPVCst.TypeCategorieCaisseEnum>
            (
                TPVCategorieMvtEspeceView.TypeCategorieCaisseProperty,
                paramCategorieMvtEspUI.TypeCategorieCaisse
            );

            this.CurrentItem.TPVCategorieMvtEspece.SetValueWithoutEdit<TPVCategorieMvtEspeceView, Guid>
            (
                TPVCategorieMvtEspeceView.EntrepriseFacturanteIdProperty,
                paramCategorieMvtEspUI.EntrepriseFacturanteId
            );
        }
        #endregion

        #region OuvertureLookupCompteCommand

        /// <summary>
        /// Commande de click sur le bouton du lookup du compte
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<TPVCategorieMvtEspeceUI>>.ViewCommandProperty<SaisieSimplifieeCategorieMvtEspeceModule> OuvertureLookupCompteCommandProperty =
        new ViewBase<ItemOfEntity<TPVCategorieMvtEspeceUI>>.ViewCommandProperty<SaisieSimplifieeCategorieMvtEspeceModule>(
            "OuvertureLookupCompteCommand",
            OuvertureLookupCompteCommandProperty_Execute);

        /// <summary>
        /// Commande d'ouverture du lookup du compte
        /// </summary>
        public ViewCommand OuvertureLookupCompteCommand
        {
            get { return this.GetValue<ViewCommand>(OuvertureLookupCompteCommandProperty); }
        }

        /// <summary>
        /// Traitement de la commande
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private static void OuvertureLookupCompteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSimplifieeCategorieMvtEspeceModule> e)
        {
            // The value is copied only when the lookup is closed with Yes. Any other result leaves
            // the category untouched.
            if (e.EntityView.LookupHelperCompte.ShowDialog() == DialogResult.Yes)
            {
                // Relies on the lookup returning its selection as a List<EntityKey> holding at
                // least one key. Only the first key is used, through its NumeroCompte field.
                List<EntityKey> selectedKeys = e.EntityView.LookupHelperCompte.SelectedKeys as List<EntityKey>;
                // An edit is opened only if none is in progress, so an existing edit keeps running
                // and is not restarted.
                if (!e.EntityView.CurrentItem.TPVCategorieMvtEspece.IsEditing)
                {
                    e.EntityView.CurrentItem.TPVCategorieMvtEspece.BeginEdit();
                }

                e.EntityView.CurrentItem.TPVCategorieMvtEspece.Compte = (string)selectedKeys.First()["NumeroCompte"];
            }
        }
        #endregion

        #region OuvertureLookupTVACommand

        /// <summary>
        /// Commande de click sur le bouton du lookup du code TVA
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<TPVCategorieMvtEspeceUI>>.ViewCommandProperty<SaisieSimplifieeCategorieMvtEspeceModule> OuvertureLookupTVACommandProperty =
        new ViewBase<ItemOfEntity<TPVCategorieMvtEspeceUI>>.ViewCommandProperty<SaisieSimplifieeCategorieMvtEspeceModule>(
            "OuvertureLookupTVACommand",
            OuvertureLookupTVACommandProperty_Execute);

        /// <summary>
        /// Commande d'ouverture du lookup du code TVA
        /// </summary>
        public ViewCommand OuvertureLookupTVACommand
        {
            get { return this.GetValue<ViewCommand>(OuvertureLookupTVACommandProperty); }
        }

        /// <summary>
        /// Traitement de la commande
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private static void OuvertureLookupTVACommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSimplifieeCategorieMvtEspeceModule> e)
        {
            if (e.EntityView.LookupHelperTVA.ShowDialog() == DialogResult.Yes)
            {
                // The VAT lookup's keys are read as plain strings. Only the first selected code is
                // kept.
                List<string> selectedKeys = e.EntityView.LookupHelperTVA.SelectedKeys as List<string>;
                if (!e.EntityView.CurrentItem.TPVCategorieMvtEspece.IsEditing)
                {
                    e.EntityView.CurrentItem.TPVCategorieMvtEspece.BeginEdit();
                }

                // Changing the code does not clear a VAT rate chosen earlier. The rate lookup
                // filters on the code only when it next opens.
                e.EntityView.CurrentItem.TPVCategorieMvtEspece.CodeTva = selectedKeys.First();
            }
        }
        #endregion

        #region OuvertureLookupTauxTVACommand

        /// <summary>
        /// Commande de click sur le bouton du lookup du taux de TVA
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<TPVCategorieMvtEspeceUI>>.ViewCommandProperty<SaisieSimplifieeCategorieMvtEspeceModule> OuvertureLookupTauxTVACommandProperty =
        new ViewBase<ItemOfEntity<TPVCategorieMvtEspeceUI>>.ViewCommandProperty<SaisieSimplifieeCategorieMvtEspeceModule>(
            "OuvertureLookupTauxTVACommand",
            OuvertureLookupTauxTVACommandProperty_Execute);

        /// <summary>
        /// Commande d'ouverture du lookup du taux de TVA
        /// </summary>
        public ViewCommand OuvertureLookupTauxTVACommand
        {
            get { return this.GetValue<ViewCommand>(OuvertureLookupTauxTVACommandProperty); }
        }

        /// <summary>
        /// Traitement de la commande
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private static void OuvertureLookupTauxTVACommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSimplifieeCategorieMvtEspeceModule> e)
        {
            if (e.EntityView.LookupHelperTauxTVA.ShowDialog() == DialogResult.Yes)
            {
                // The rate lookup's keys are read as nullable decimals. Only the first selected
                // rate is kept.
                List<decimal?> selectedKeys = e.EntityView.LookupHelperTauxTVA.SelectedKeys as List<decimal?>;
                if (!e.EntityView.CurrentItem.TPVCategorieMvtEspece.IsEditing)
                {
                    e.EntityView.CurrentItem.TPVCategorieMvtEspece.BeginEdit();
                }

                e.EntityView.CurrentItem.TPVCategorieMvtEspece.TauxTva = selectedKeys.First();
            }
        }
        #endregion
    }

    /// <summary>
    /// Assure la conversion du texte pour supprimer les espaces à la fin de l'information compte
    /// </summary>
    public class StringTrimEndConverter : IValueConverter
    {
        /// <summary>
        /// Convertie la source pour l'interface vers la source
        /// </summary>
        /// <param name="value">valeur de la source</param>
        /// <param name="targetType">type de la cible</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">infos montaire</param>
        /// <returns>La valeur convertie</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The displayed value passes through unchanged. Only values coming back from the
            // screen are trimmed.
            return value;
        }

        /// <summary>
        /// Convertie la source de l'interface vers la source
        /// </summary>
        /// <param name="value">valeur de la cible</param>
        /// <param name="targetType">type de la source</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">infos montaire</param>
        /// <returns>La valeur convertie</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Trailing spaces are removed before the value is stored. For example, "706000  "
            // becomes "706000". Leading spaces are kept.
            return value.ToString().TrimEnd();
        }
    }
}
