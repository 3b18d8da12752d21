/*
 * Runs the point-of-sale cash movement entry screen, from creating a new movement to saving it.
 * The constructor reads the site and company from the module options, hooks the save,
 * default-value and extra-accounting-type handlers, then creates the first item. The add-category
 * command opens a modal category form, reloads the matching category list and preselects the new
 * category on the current movement. On save, the handler chains lookups of the category, the cash
 * day and the general cash settings, fetches the cash amount, validates the movement against it,
 * then persists it; any failure cancels the save. The journal context is built on first access and
 * cached.
 */
using System;
using System.Linq;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Data.Entity;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Lookup;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.ServiceModel;
using Lanlavik.Modeling.DataAccess;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Themes;
using System.Windows.Media;
using Lanlavik.Windows.Input;
using Lanlavik.Data.Framework;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.UI.EntitiesViews;
using Lanlavik.Windows.Data.Framework;
using Lanlavik.GC.GestionCom.Tiers.Services;
using Lanlavik.GC.GestionCom.TPV.SaisieMvtEspece;
using Lanlavik.GC.GestionCom.Tiers.UIServices;
using Lanlavik.Globalization;
using Lanlavik.GC.GestionCom.Tiers.FormProxies;
using Lanlavik.GC.Common.Protection;
using System.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.Common.Divers;

namespace Lanlavik.GC.GestionCom.TPV
{
    using EntrepriseFacturanteUIService = Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService;
    public class SaisieMvtEspeceModule : UIItemModule<TPVMvtEspeceUI, TPVMvtEspeceUIView>
    {
        #region Attributs

        /// <summary>
        /// Read only by FermerSession; assigned from outside through the Session property.
        /// </summary>
        private ModuleApplicatifSession _session;

        /// <summary>
        /// Null until ContexteJournal is first read, then reused for the module's lifetime.
        /// </summary>
        private ContexteJournal _contexteJournal;

        #endregion

        #region AjouterCategorieCommand

        public ViewCommand AjouterCategorieCommand
        {
            get
            {
                return GetValue(AjouterCategorieCommandProperty);
            }
        }

        /// <summary>
        /// The handler is static, so it reaches the module instance through e.EntityView.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieMvtEspeceModule> AjouterCategorieCommandProperty =
            new ViewCommandProperty<SaisieMvtEspeceModule>(
                // name of the property
                "AjouterCategorieCommand",
                // the handler that will be executed when the command is executed
                AjouterCategorieCommandProperty_Execute);

        /// <summary>
        /// e.Parameter is cast to TypeCategorieCaisseEnum, so the command must be bound with a
        /// value of that type; the chosen type decides which category list is reloaded.
        /// </summary>
        private static void AjouterCategorieCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieMvtEspeceModule> e)
        {
            // Contrôle si un ticket est en cours
            var etatDocumentEventArgs = new EtatDocumentEventArgs();
            // The notification fills DocumentEnCours; a category cannot be added while a ticket is
            // in progress.
            e.EntityView.InstanceFor(NotifierDescriptions.EtatDocumentDescription).Notify(etatDocumentEventArgs);
            if (etatDocumentEventArgs.DocumentEnCours)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.Erreur.MvtEspece.TicketEnCours"), MessageBoxButton.OK);
                return;
            }

            // Création d'une saisie simplifiée de la catégorie
            var uiCategorieMvtEspece = new ParamCategorieMvtEspUI
            {
                TypeCategorieCaisse = (TPVCst.TypeCategorieCaisseEnum)e.Parameter,
                EntrepriseFacturanteId = e.EntityView.CurrentItem.TPVMvtEspece.SocieteId,
                SiteId = e.EntityView.SiteId
            };

            // ********************
            //   Affichage Modal
            // ********************
            var result = SaisieSimplifieeCategorieMvtEspeceFormProxy.Instance.ShowDialog(uiCategorieMvtEspece);
            // Lists are reloaded only when the dialog returns Ok; a cancelled dialog leaves the
            // screen unchanged.
            if (result == DialogResult.Ok)
            {
                // Mettre à jour la liste des catégories de mouvements
                var liste = e.EntityView.InstanceFor(ParamGenCaisseUIService.DefaultDescription)
                    .DonnerListeTPVCategorieMvtEspeceUtilisable(e.EntityView.SiteId, e.EntityView.CurrentItem.TPVMvtEspece.SocieteId, uiCategorieMvtEspece.TypeCategorieCaisse);
                // If loading the usable categories fails, nothing on the current item is changed.
                if (e.EntityView.CheckBusinessResult(liste))
                {
                    ListView<TPVCategorieMvtEspeceView> list;
                    // Any type other than Apport or Depense goes to the Sortie list.
                    if (uiCategorieMvtEspece.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Apport)
                    {
                        // SetValueWithoutEdit replaces the whole list without putting the item
                        // into edit mode; the reloaded list first goes through
                        // AjouterTPVCategorieMvtEspeceAutre.
                        e.EntityView.CurrentItem.SetValueWithoutEdit(TPVMvtEspeceUIView.ListeCategorieMvtEspeceApportProperty, TPVMvtEspeceUIView.AjouterTPVCategorieMvtEspeceAutre(liste.Value, uiCategorieMvtEspece.TypeCategorieCaisse));
                        list = e.EntityView.CurrentItem.ListeCategorieMvtEspeceApport;
                    }
                    else if (uiCategorieMvtEspece.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Depense)
                    {
                        e.EntityView.CurrentItem.SetValueWithoutEdit(TPVMvtEspeceUIView.ListeCategorieMvtEspeceDepenseProperty, TPVMvtEspeceUIView.AjouterTPVCategorieMvtEspeceAutre(liste.Value, uiCategorieMvtEspece.TypeCategorieCaisse));
                        list = e.EntityView.CurrentItem.ListeCategorieMvtEspeceDepense;
                    }
                    else
                    {
                        e.EntityView.CurrentItem.SetValueWithoutEdit(TPVMvtEspeceUIView.ListeCategorieMvtEspeceSortieProperty, TPVMvtEspeceUIView.AjouterTPVCategorieMvtEspeceAutre(liste.Value, uiCategorieMvtEspece.TypeCategorieCaisse));
                        list = e.EntityView.CurrentItem.ListeCategorieMvtEspeceSortie;
                    }

                    // Remise en couleur par défaut des catégories
                    TPVMvtEspeceUIView.MettreCouleurParDefautListeTPVCategorieMvtEspece(e.EntityView.CurrentItem.ListeCategorieMvtEspeceApport);
                    // All three lists are reset, so a highlight left from an earlier selection in
                    // another list is also cleared.
                    TPVMvtEspeceUIView.MettreCouleurParDefautListeTPVCategorieMvtEspece(e.EntityView.CurrentItem.ListeCategorieMvtEspeceDepense);
                    TPVMvtEspeceUIView.MettreCouleurParDefautListeTPVCategorieMvtEspece(e.EntityView.CurrentItem.ListeCategorieMvtEspeceSortie);

                    // Rafraichir le balance view
                    list.Refresh();

                    // Sélection de la catégorie ajoutée
                    var categorieView = list.First(t => t.Ordre == 1);
                    // The entry with Ordre equal to 1 is taken as the category just added and
                    // highlighted with the theme brush; First throws if the reloaded list has no
                    // such entry.
                    categorieView.Couleur = ThemeHelper.FindResource("ColorBrush20") as SolidColorBrush;
                    // Edit mode is opened only when not already active, so the field changes below
                    // are recorded as an edit of the current movement.
                    if (!e.EntityView.CurrentItem.TPVMvtEspece.IsEditing)
                    {
                        e.EntityView.CurrentItem.TPVMvtEspece.BeginEdit();
                    }
                    // The movement takes the new category's id, rate and label, and the screen
                    // takes its extra-accounting type, which in turn fires
                    // TypeDonneeExtraComptableProperty_Changed.
                    e.EntityView.CurrentItem.TPVMvtEspece.CategorieId = categorieView.Id;
                    // on met l'extra-comptable pour l'ecran
                    e.EntityView.CurrentItem.TypeDonneeExtraComptableSelectionne = categorieView.TypeDonneeExtraComptable;
                    e.EntityView.CurrentItem.TPVMvtEspece.TauxTva = categorieView.TauxTva;
                    e.EntityView.CurrentItem.TPVMvtEspece.Libelle = categorieView.Libelle;
                }
            }
        }

        #endregion

        #region Constructeurs

        public SaisieMvtEspeceModule(params UIModuleOption[] options)
        {
            // Site and company come from the module options and are later copied into each new
            // entity by the default-values handler.
            SiteId = TPVUIRules.RecupererSiteIdDansUIModuleOptions(options);
            SocieteCouranteTicket = TPVUIRules.RecupererSocieteIdDansUIModuleOptions(options);
            // Handlers are attached before Manager.Add so the default-values handler already runs
            // for the first entity.
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            TPVMvtEspeceUIView.TypeDonneeExtraComptableSelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TPVMvtEspeceUI, TPVMvtEspeceUIView, TPVCst.TypeDonneeExtraComptableEnum>>(TypeDonneeExtraComptableProperty_Changed);
            TPVMvtEspeceUIView.TPVMvtEspeceUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<TPVMvtEspeceUI, TPVMvtEspeceUIView>>(TPVMvtEspeceUIViewInstance_SetDefaultValues);
            // Creates the initial entity, which triggers
            // TPVMvtEspeceUIViewInstance_SetDefaultValues.
            Manager.Add();
        }

        #endregion

        #region Evénements

        void TPVMvtEspeceUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TPVMvtEspeceUI, TPVMvtEspeceUIView> e)
        {
            e.NewEntity.SiteId = SiteId;
            e.NewEntity.SocieteCouranteTicket = SocieteCouranteTicket;
        }

        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Edit mode is needed before SensId is assigned below.
            if (!CurrentItem.TPVMvtEspece.IsEditing) { CurrentItem.TPVMvtEspece.BeginEdit(); }

            BusinessResult result = new BusinessResult();

            // The category is looked up by the id chosen on the current movement; its type decides
            // the movement direction.
            var CategorieCaisseResult = InstanceFor(ParamGenCaisseUIService.DefaultDescription).DonnerTPVCategorieMvtEspece(SiteId, UpdatingEntity.CurrentItem.TPVMvtEspece.CategorieId);
            result.Merge(CategorieCaisseResult);

            // Every later step runs only if all results merged so far are successful, so the first
            // failure stops the chain.
            if (CheckBusinessResult(result) && CategorieCaisseResult != null)
            {
                // Apport gives an incoming movement; Depense and Sortie categories both give an
                // outgoing one.
                if (CategorieCaisseResult.Value.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Apport)
                {
                    CurrentItem.TPVMvtEspece.SensId = ReglementCst.SensMvtEspece.Entree;
                }
                else
                {
                    CurrentItem.TPVMvtEspece.SensId = ReglementCst.SensMvtEspece.Sortie;
                }

                // The cash day supplies the date for the amount query and whether the day is open.
                var journeeCaisseResult = InstanceFor(JourneeCaisseUIService.DefaultDescription).DonnerElementParSiteId(SiteId);
                result.Merge(journeeCaisseResult);
                if (CheckBusinessResult(result))
                {
                    // The query carries a single TPVMtReglement for this site and the movement's
                    // company, plus the cash payment mode from the general settings.
                    var mtParam = new TPVMtReglementParam();
                    mtParam.Dt = journeeCaisseResult.Value.Dt;
                    mtParam.ListeTPVMtReglement = new TPVMtReglementCollectionContainer();

                    var paramGenCaisseResult = InstanceFor(ParamGenCaisseUIService.DefaultDescription).DonnerElementParSiteId(SiteId);
                    result.Merge(paramGenCaisseResult);
                    if (CheckBusinessResult(result))
                    {
                        mtParam.ModeReglementEspece = paramGenCaisseResult.Value.ModeReglementEspece;
                        mtParam.ListeTPVMtReglement.Items.Add(new TPVMtReglement() { SiteId = this.SiteId, SocieteId = this.UpdatingEntity.CurrentItem.TPVMvtEspece.SocieteId });

                        BusinessResult reglementInteropResult;
                        // The cash amount returned here is passed to ControlerEntiteMvtEspece,
                        // which checks the movement against it.
                        var mtCaisse = ReglementInteropServiceProxy.Instance.DonnerMtCaisse(mtParam, journeeCaisseResult.Value.EstOuverte, out reglementInteropResult);
                        result.Merge(reglementInteropResult);
                        if (CheckBusinessResult(result))
                        {
                            result.Merge(MvtEspeceRules.ControlerEntiteMvtEspece(UpdatingEntity.CurrentItem.TPVMvtEspece, mtCaisse));
                        }

                        if (CheckBusinessResult(result))
                        {
                            // Sauver overwrites result with its own outcome, so the final check
                            // below reflects the save itself.
                            ServiceProviderHelper<IMvtEspeceService>.Instance.Sauver(UpdatingEntity.CurrentItem.TPVMvtEspece, SiteId, out result);
                            CheckBusinessResult(result);
                        }
                    }
                }
            }

            // e.Success is only ever set to false here; a successful chain leaves it untouched.
            if (!result.IsSuccess)
            {
                e.Success = false;
            }
        }

        void TypeDonneeExtraComptableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TPVMvtEspeceUI, TPVMvtEspeceUIView, TPVCst.TypeDonneeExtraComptableEnum> e)
        {
            // Choosing the quantity type asks the view to focus the quantity field; any other type
            // resets Quantite to 0 so a previous quantity is not kept.
            if (e.CurrentValue == TPVCst.TypeDonneeExtraComptableEnum.Quantite)
            {
                OnFocusQuantite(new EventArgs());
            }
            else
            {
                e.EntityView.TPVMvtEspece.Quantite = 0;
            }
        }

        /// <summary>
        /// Raised for the view when the quantity field should take focus.
        /// </summary>
        public event EventHandler<EventArgs> FocusQuantite;

        /// <summary>
        /// Without subscribers the call does nothing.
        /// </summary>
        private void OnFocusQuantite(EventArgs eventArgs)
        {
            if (FocusQuantite != null)
            {
                FocusQuantite(this, eventArgs);
            }
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Site du mvt espece
        /// </summary>
        public Guid SiteId { get; set; }

        /// <summary>
        /// Nullable; copied as is into each new entity, null included.
        /// </summary>
        public Guid? SocieteCouranteTicket { get; set; }

        public ModuleApplicatifSession Session
        {
            get { return _session; }
            set { _session = value; }
        }

        /// <summary>
        /// Built once; later changes to SiteId or to the movement's company are not reflected in
        /// the cached context.
        /// </summary>
        internal ContexteJournal ContexteJournal
        {
            get
            {
                if (_contexteJournal == null)
                {
                    // The base context comes from the current folder and client contexts; the site
                    // is then overridden with this module's site.
                    _contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
                    _contexteJournal.SiteId = SiteId;

                    var resultSite = InstanceFor(SiteUIService.DefaultDescription).DonnerElement(_contexteJournal.SiteId);
                    // The site code is filled only when the lookup succeeds and returns a site.
                    if (CheckBusinessResult(resultSite) && resultSite.Value != null)
                    {
                        _contexteJournal.CodeSite = resultSite.Value.Code;
                    }
                    // The company is set only when a current movement exists with a non-empty
                    // SocieteId; otherwise it keeps the value from DonnerContexteJournal.
                    if (CurrentItem!=null && CurrentItem.TPVMvtEspece != null && !CurrentItem.TPVMvtEspece.SocieteId.IsNullOrEmpty())
                    {
                        _contexteJournal.SocieteId = CurrentItem.TPVMvtEspece.SocieteId;

                        var resultSociete = InstanceFor(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(_contexteJournal.SocieteId);
                        // Checked with IsSuccess rather than CheckBusinessResult, unlike the site
                        // lookup; the company code is set only when the company has a folder with
                        // a non-empty code.
                        if (resultSociete.IsSuccess && resultSociete.Value != null && resultSociete.Value.Dossier != null && !resultSociete.Value.Dossier.Code.IsNullOrEmpty())
                        {
                            _contexteJournal.CodeSociete = resultSociete.Value.Dossier.Code;
                        }
                    }
                }

                return _contexteJournal;
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Closes the session through the service only when one was assigned; the service result
        /// goes through CheckBusinessResult.
        /// </summary>
        internal void FermerSession()
        {
            if (_session != null)
            {
                CheckBusinessResult(ServiceProviderHelper<IModuleApplicatifSessionService>.Instance.FermerSession(_session));
            }
        }

        #endregion
    }
}
