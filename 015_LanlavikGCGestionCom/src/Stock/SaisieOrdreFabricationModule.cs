/*
 * Edits one manufacturing order together with its consumption nomenclature view; it loads the
 * order from a streaming service and saves it back as a DataContract-serialized stream. The
 * constructor attaches handlers for save, delete, navigation and list selection on the base
 * Manager, on the shared view's validation event and on a modification notifier, then starts on a
 * newly added item. On validation, the supplies of the first consumption line are copied into the
 * order and the rules check them; after a successful base save, the order is converted,
 * serialized, sent and mirrored into the navigation list. The print, bottling and dressing
 * commands each check a right and call SauverModuleSiNecessaire before acting, and the Donner*
 * lookups serve the rules and nomenclature views.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Droits;
    using Lanlavik.GC.Common.UIEntities;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.GC.GestionCom.Stock.ImpressionOrdreFabrication;
    using Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication;
    using Lanlavik.GC.GestionCom.UIEntities;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;

    /// <summary>
    /// Module de saisie d'ordre de fabrication
    /// </summary>
    public class SaisieOrdreFabricationModule : UIItemModuleGC<OrdreFabricationUI, OrdreFabricationUIView, OrdreFabricationListe, OrdreFabricationListeView, OrdreFabricationListeNavigationModule>, INomencConsoView, IOrdreFabricationRulesDataProvider
    {
        /// <summary>
        /// Le fournisseur de données des contrôles de sélection de la société, du dépôt et de l'emplacement
        /// </summary>
        private SocieDepotEmpltControlManager _fournisseurDonneesSocieDepotEmplt;

        /// <summary>
        /// Initializes a new module for entity SaisieOrdreFabricationModule.
        /// </summary>
        public SaisieOrdreFabricationModule()
            : base(true)
        {
            // Each handler is attached once, in the constructor, so every later save, delete,
            // navigation or list-selection request from the base Manager goes through the methods
            // below.
            Manager.SaveExecuted += this.Manager_SaveExecuted;
            Manager.DeleteCurrentItem += this.Manager_DeleteCurrentItem;
            Manager.OnNavigationChanged += this.Manager_OnNavigationChanged;
            Manager.OnNeedSelection += this.Manager_OnNeedSelection;
            // The handler is attached to the static OrdreFabricationUIViewInstance, so validation
            // of that shared view rebuilds the order's supplies before the rules run.
            OrdreFabricationUIView.OrdreFabricationUIViewInstance.Validating += this.OrdreFabricationUIViewInstance_Validating;
            // Other screens signal a modified order through this notifier, and the module reloads
            // when the notice concerns its current order.
            InstanceFor<UINotifier<ModificationsOrdreFabricationNotifierEventArgs>>(NotifierDescriptions.ModificationOrdreFabricationNotifierDescription).Notified += this.SaisieOrdreFabricationModule_Notified;
            // The module opens on a fresh blank item rather than on a loaded order.
            Manager.Add();
        }

        /// <summary>
        /// These four permission codes give the base module the consultation, creation,
        /// modification and deletion rights for manufacturing orders.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return IdentifiantsFonctionnalites.Ordrefabrication.OrdreFabricationConsultation;
            }
        }

        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Ordrefabrication.OrdreFabricationCreation;
            }
        }

        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Ordrefabrication.OrdreFabricationModification;
            }
        }
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Ordrefabrication.OrdreFabricationSuppression;
            }
        }

        /// <summary>
        /// Retourne le fournisseur de données pour les contrôles de sélection de la société, du dépôt et de l'emplacement.
        /// </summary>
        public SocieDepotEmpltControlManager FournisseurDonneesSocieDepotEmplt
        {
            get
            {
                // The manager is created lazily on first read, with this module as its owner, and
                // the same instance is returned on every later read.
                if (this._fournisseurDonneesSocieDepotEmplt == null)
                {
                    this._fournisseurDonneesSocieDepotEmplt = new SocieDepotEmpltControlManager(this);
                }

                return this._fournisseurDonneesSocieDepotEmplt;
            }
        }

        /// <summary>
        /// The navigation list asks, row by row, whether a row should be selected; only the row
        /// whose Id equals the current order's Id is marked. CurrentItem is assumed to be set.
        /// </summary>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<OrdreFabricationListe, OrdreFabricationListeView> e)
        {
            if (e.Entity.Id.IsEqual(this.CurrentItem.OrdreFabrication.Id))
            {
                e.Selection = true;
            }
        }

        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<OrdreFabricationListe, OrdreFabricationListeView> e)
        {
            // Sucess is true only when ChargerOrdreFabricationParId fully loads the order. It is
            // false for an empty id, a null response, a null deserialized order or a failing
            // business result.
            e.Sucess = this.ChargerOrdreFabricationParId(e.Entity.Id);
        }

        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // The item to delete arrives in e.Parameter; when it is null nothing is called and
            // e.Success keeps the value it already had.
            var inputCurrentItem = (OrdreFabricationUI)e.Parameter;
            if (inputCurrentItem != null)
            {
                var result = ServiceProviderHelper<IOrdreFabricationService>.Instance.SupprimerOrdreFabricationParId(inputCurrentItem.OrdreFabrication.Id);
                // e.Success follows the service result directly; CheckBusinessResult then reports
                // any failure to the user.
                e.Success = result.IsSuccess;
                // The row leaves the navigation list only when the server deletion succeeded, so a
                // refused deletion leaves the list unchanged.
                if (this.CheckBusinessResult(result))
                {
                    Manager.SupprimerElementCourant();
                }
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Only a base save that reported success continues to the rule check and the streaming
            // save below.
            if (e.Success)
            {
                var instance = this.CurrentItem.UpdatingEntity;
                // The nomenclature is checked against the order once more, with this module as the
                // data provider for product, packaging, family and alcohol lookups.
                var result = OrdreFabricationRules.ValiderNomencConso(instance.OrdreFabrication, instance.Consommation, this);
                if (this.CheckBusinessResult(result))
                {
                    // The persisted entity is built from the UI order and its consumption view;
                    // this same object is later used to fill the list row.
                    var ordre = OrdreFabricationRules.OrdreFabricationUIVersOrdreFabrication(instance.OrdreFabrication, instance.Consommation);
                    ////La sérialisation
                    using (MemoryStream strm = new MemoryStream())
                    {
                        DataContractSerializer serializer = new DataContractSerializer(typeof(OrdreFabrication));
                        serializer.WriteObject(strm, ordre);
                        // The stream is rewound after writing so the service reads the serialized
                        // order from its start rather than from the end.
                        strm.Position = 0;
                        OrdreFabricationEnregistrerStreamParameters param = new OrdreFabricationEnregistrerStreamParameters { InStream = strm };
                        OrdreFabricationEnregistrerStreamResponse retval = ServiceProviderHelper<IOrdreFabricationStreamingService>.Instance.SauverOrdreFabrication(param);
                        // A null response leaves e.Success as the base save set it, and the
                        // navigation list is not touched.
                        if (retval != null)
                        {
                            this.CheckBusinessResult(retval.Br);
                            // From here on, e.Success reflects the streaming service's result
                            // instead of the base save's.
                            e.Success = retval.Br.IsSuccess;
                            ////La mise à jours de la naviagaion
                            if (this.Manager.EntiteSelectionnee != null && this.Manager.EntiteSelectionnee.Id.IsEqual(ordre.Id))
                            {
                                // When the selected list row is the saved order, a deep copy is
                                // refreshed and handed to ModifierElement, so the selected
                                // instance itself is not edited in place.
                                var ordreANaviguer = CloneableManager.DeepCopy(this.Manager.EntiteSelectionnee);
                                this.ConstructionOrdreFabricationListeDepuisOrdreFabrication(ordre, ordreANaviguer);
                                this.Manager.ModifierElement(ordreANaviguer);
                            }
                            else
                            {
                                // Otherwise, for example a newly created order, a new row is built
                                // and appended to the navigation list.
                                var ordreANaviguer = new OrdreFabricationListe();
                                this.ConstructionOrdreFabricationListeDepuisOrdreFabrication(ordre, ordreANaviguer);
                                this.Manager.AjouterElement(ordreANaviguer);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills a navigation row from a saved order. The product code comes from ProduitUIService;
        /// if that lookup fails, no field is written and the row keeps whatever values it already
        /// had.
        /// </summary>
        private void ConstructionOrdreFabricationListeDepuisOrdreFabrication(OrdreFabrication ordreASauver, OrdreFabricationListe ofl)
        {
            var result = this.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(ordreASauver.ProduitId);
            if (this.CheckBusinessResult(result))
            {
                ofl.Id = ordreASauver.Id;
                ofl.CodeProduit = result.Value.Code;
                ofl.CommentaireContreEtiquette = ordreASauver.MvtStockInstruction.ContreEtiquette;
                ofl.Dt = ordreASauver.Dt;
                ofl.NrOrdre = ordreASauver.NrOrdre;
                // The quantity to manufacture is cast to double for the list column.
                ofl.Quantite = (double)ordreASauver.QtAFabriquer;
                // Realise shows the localized "yes" text only for the Cloture state; every other
                // state shows "no".
                if (ordreASauver.Etat == StockCst.EtatOrdreFabrication.Cloture)
                {
                    ofl.Realise = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieOrdreFabricationForm.Oui");
                }
                else
                {
                    ofl.Realise = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieOrdreFabricationForm.Non");
                }
            }
        }

        private void OrdreFabricationUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<OrdreFabricationUI, OrdreFabricationUIView> e)
        {
            // The order's supply list is rebuilt from scratch on each validation so that it
            // mirrors the consumption view exactly; clearing first prevents duplicated rows.
            if (e.EntityView.OrdreFabrication.Fournitures.Count != 0)
            {
                e.EntityView.OrdreFabrication.Fournitures.Clear();
            }

            // Only the first consumption line is read, so the view is expected to have at least
            // one line whenever validation runs.
            foreach (NomencConsoFournitureView fourn in e.EntityView.Consommation.Ligne[0].Fourniture)
            {
                OrdreFabricationFournitureView nouveauFournOrd = e.EntityView.OrdreFabrication.Fournitures.Add();
                // The fields are set inside BeginEdit/EndEdit so each new supply is committed as a
                // single edit.
                nouveauFournOrd.BeginEdit();
                nouveauFournOrd.ProduitId = fourn.ProduitId;
                nouveauFournOrd.Qt = fourn.Qt;
                nouveauFournOrd.LotId = fourn.LotId;
                // The Id is copied as well, so each order supply carries the same identifier as
                // its consumption supply.
                nouveauFournOrd.Id = fourn.Id;
                nouveauFournOrd.FournisseurId = fourn.FournisseurId;
                nouveauFournOrd.DepotId = fourn.DepotId;
                nouveauFournOrd.EmplacementId = fourn.EmplacementId;
                nouveauFournOrd.UniteStockId = fourn.UniteStockId;
                nouveauFournOrd.EndEdit();
            }

            var ordre = e.EntityView.UpdatingEntity;
            // The rule result is only reported through CheckBusinessResult; nothing on e is set
            // here to stop the validation.
            this.CheckBusinessResult(OrdreFabricationRules.ValiderNomencConso(ordre.OrdreFabrication, ordre.Consommation, this));
        }

        private void SaisieOrdreFabricationModule_Notified(object sender, ModificationsOrdreFabricationNotifierEventArgs e)
        {
            // Only notices about the order currently shown are acted on; notices for other ids are
            // ignored.
            if (e.OrdreFabricationId.IsEqual(this.CurrentItem.OrdreFabrication.Id))
            {
                if (this.IsEditing)
                {
                    // A pending edit is cancelled first, so the reload replaces the entity instead
                    // of mixing with unsaved input; the user's changes are discarded.
                    this.CancelEdit();
                }

                // The reload's true/false result is not used here.
                this.ChargerOrdreFabricationParId(this.CurrentItem.OrdreFabrication.Id);
            }
        }

        /// <summary>
        /// Returns true only when the id is non-empty, the service returns a response, the stream
        /// deserializes to a non-null order and the business result succeeds; in all other cases it
        /// returns false and CurrentEntity is left unchanged.
        /// </summary>
        private bool ChargerOrdreFabricationParId(Guid ordreFabricationId)
        {
            if (!ordreFabricationId.IsNullOrEmpty())
            {
                // The wait status is always turned off in the finally block, even when the service
                // call or deserialization throws.
                Wait.EnableWaitStatus();
                try
                {
                    var param = new OrdreFabricationStreamParameters();
                    param.OrdreFabricationId = ordreFabricationId;
                    OrdreFabricationStreamResponse retval = null;
                    retval = ServiceProviderHelper<IOrdreFabricationStreamingService>.Instance.ChargerOrdreFabricationParId(param);
                    if (retval != null)
                    {
                        // The stream is deserialized before the business result is checked, so
                        // ReadObject runs even when the server reports a failure.
                        var retour = (OrdreFabrication)new DataContractSerializer(typeof(OrdreFabrication)).ReadObject(retval.Stream);
                        if (retour != null && this.CheckBusinessResult(retval.Br))
                        {
                            var newOrdreFabricationUi = new OrdreFabricationUI();
                            newOrdreFabricationUi.OrdreFabrication = retour;
                            // The consumption view is derived from the loaded order, the reverse
                            // of the conversion done on save.
                            newOrdreFabricationUi.Consommation = OrdreFabricationRules.OrdreFabricationVersNomencConso(retour);
                            // Assigning CurrentEntity replaces the displayed item with the loaded
                            // order.
                            this.CurrentEntity = newOrdreFabricationUi;
                            return true;
                        }
                    }
                }
                finally
                {
                    Wait.DisableWaitStatus();
                }
            }

            return false;
        }

        /// <summary>
        /// Acts as a gate for the commands. It returns false when validation fails, or when the
        /// item is recordable and the default save fails. A valid item that is not recordable
        /// returns true without being saved.
        /// </summary>
        private bool SauverModuleSiNecessaire()
        {
            if (this.Validate(CultureInfo.CurrentUICulture))
            {
                if (this.CurrentItem.IsRecordable
                    && !this.Manager.SaveExecutedDefault(this))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The command is registered by name, and its static handler reaches the module through
        /// e.EntityView.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<OrdreFabricationUI>>.ViewCommandProperty<SaisieOrdreFabricationModule> ImprimerCommandProperty
            = new ViewCommandProperty<SaisieOrdreFabricationModule>("ImprimerCommand", ImprimerCommandProperty_Execute);

        public ViewCommand ImprimerCommand
        {
            get { return this.GetValue(ImprimerCommandProperty); }
        }

        /// <summary>
        /// Without the edition right, nothing happens and no message is shown. Otherwise the order
        /// is saved first so the print matches the stored data.
        /// </summary>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieOrdreFabricationModule> e)
        {
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Ordrefabrication.OrdreFabricationEdition))
            {
                if (!e.EntityView.SauverModuleSiNecessaire())
                {
                    return;
                }

                // The lot ids are gathered in order: the order's own lot first, then each supply's
                // lot. Empty ids are skipped and duplicates are kept; for example, two supplies on
                // the same lot add that id twice.
                List<Guid> lstLotId = new List<Guid>();
                if (!e.EntityView.CurrentEntity.OrdreFabrication.LotId.IsNullOrEmpty())
                {
                    lstLotId.Add(e.EntityView.CurrentEntity.OrdreFabrication.LotId.Value);
                }

                foreach (OrdreFabricationFourniture fourn in e.EntityView.CurrentEntity.OrdreFabrication.Fournitures)
                {
                    if (!fourn.LotId.IsNullOrEmpty())
                    {
                        lstLotId.Add(fourn.LotId.Value);
                    }
                }

                // The carton count is read from CurrentItem, while the other print inputs come
                // from CurrentEntity.
                var nbCartons = e.EntityView.CurrentItem.OrdreFabrication.NombreCartons;

                // The printer object is disposed as soon as printing returns, and its business
                // result is shown to the user.
                using (var imprimerOrdreFabrication = new ImprimerOrdreFabrication())
                {
                    e.EntityView.CheckBusinessResult(
                        imprimerOrdreFabrication.Imprimer(
                            e.EntityView.CurrentEntity.OrdreFabrication.Id,
                            nbCartons,
                            lstLotId));
                }
            }
        }

        public static readonly ViewBase<ItemOfEntity<OrdreFabricationUI>>.ViewCommandProperty<SaisieOrdreFabricationModule> CreerMiseCommandProperty
            = new ViewCommandProperty<SaisieOrdreFabricationModule>("CreerMiseCommand", CreerMiseCommandProperty_Execute);

        public ViewCommand CreerMiseCommand
        {
            get { return this.GetValue(CreerMiseCommandProperty); }
        }

        /// <summary>
        /// Requires the bottling creation right. EstMiseBtAutorisee receives the order being
        /// edited, whether the cellar register module is active, and three lookup delegates; a
        /// failing result stops the command before any save.
        /// </summary>
        private static void CreerMiseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieOrdreFabricationModule> e)
        {
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleCreation))
            {
                var result = OrdreFabricationRules.EstMiseBtAutorisee(
                    e.EntityView.CurrentItem.OrdreFabrication.UpdatingEntity,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif,
                    e.EntityView.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement,
                    e.EntityView.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement,
                    e.EntityView.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement);
                if (!e.EntityView.CheckBusinessResult(result))
                {
                    return;
                }

                // The order must be saved or valid before the bottling form opens; otherwise the
                // command stops.
                if (e.EntityView.SauverModuleSiNecessaire())
                {
                    // A deep copy is prepared so that the consumption and date changes below do
                    // not alter the module's current item.
                    var newOrdreFabricationUi = CloneableManager.DeepCopy(e.EntityView.CurrentItem.UpdatingEntity);
                    var consoResult = OrdreFabricationRules.NomencConsoPourCreationMiseEnBouteille(
                        newOrdreFabricationUi.OrdreFabrication,
                        newOrdreFabricationUi.Consommation,
                        e.EntityView);
                    if (e.EntityView.CheckBusinessResult(consoResult))
                    {
                        newOrdreFabricationUi.Consommation = consoResult.Value;
                        // The copy's supplies are cleared; the bottling consumption built just
                        // above takes their place.
                        newOrdreFabricationUi.OrdreFabrication.Fournitures.Clear();
                        var param = new ParamMisesBtOrdreFabricationUI { EstEnConsultation = false, OrdreFabricationUI = newOrdreFabricationUi };
                        // The date is truncated to midnight, for example 14:30 on a given day
                        // becomes 00:00 on that same day.
                        param.OrdreFabricationUI.OrdreFabrication.Dt = param.OrdreFabricationUI.OrdreFabrication.Dt.Date;
                        // The bottling form opens in creation mode (EstEnConsultation = false) on
                        // the prepared copy.
                        UIFormProxy<SaisieMisesBtFormProxy>.Instance.Show(param);
                    }
                }
            }
        }

        public static readonly ViewBase<ItemOfEntity<OrdreFabricationUI>>.ViewCommandProperty<SaisieOrdreFabricationModule> ConsulterMiseCommandProperty
            = new ViewCommandProperty<SaisieOrdreFabricationModule>("ConsulterMiseCommand", ConsulterMiseCommandProperty_Execute);

        public ViewCommand ConsulterMiseCommand
        {
            get { return this.GetValue(ConsulterMiseCommandProperty); }
        }

        private static void ConsulterMiseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieOrdreFabricationModule> e)
        {
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleConsultation))
            {
                if (e.EntityView.SauverModuleSiNecessaire())
                {
                    // Only the first bottling linked to the order is opened, in read-only mode.
                    // The button is visible only when MisesBt is non-empty, see
                    // ConsulterMiseVisibility.
                    var param = new ParamMisesBtUI { EstEnConsultation = true, MiseBtId = e.EntityView.CurrentItem.OrdreFabrication.MisesBt[0] };
                    UIFormProxy<SaisieMisesBtFormProxy>.Instance.Show(param);
                }
            }
        }

        public static readonly ViewBase<ItemOfEntity<OrdreFabricationUI>>.ViewCommandProperty<SaisieOrdreFabricationModule> CreerHabillageCommandProperty
            = new ViewCommandProperty<SaisieOrdreFabricationModule>("CreerHabillageCommand", CreerHabillageCommandProperty_Execute);

        public ViewCommand CreerHabillageCommand
        {
            get { return this.GetValue(CreerHabillageCommandProperty); }
        }

        /// <summary>
        /// Requires the dressing creation right. Creation is refused with a message only when
        /// EstTermine has the value true; null or false both go on. Unlike the bottling path, no
        /// authorization rule is called.
        /// </summary>
        private static void CreerHabillageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieOrdreFabricationModule> e)
        {
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Stocks.MvtStockHabillageCreation))
            {
                if (e.EntityView.CurrentItem.OrdreFabrication.EstTermine.HasValue)
                {
                    if (e.EntityView.CurrentItem.OrdreFabrication.EstTermine.Value)
                    {
                        DialogBox.ShowMessage("GestionCom.Stock.SaisieOrdreFabricationForm.CreationMiseHabillageTermine", MessageBoxButton.OK);
                        return;
                    }
                }

                if (e.EntityView.SauverModuleSiNecessaire())
                {
                    // As with bottling, a deep copy keeps the current item untouched. Here the
                    // copy's supplies are kept and only the consumption is replaced.
                    var newOrdreFabricationUi = CloneableManager.DeepCopy(e.EntityView.CurrentItem.UpdatingEntity);
                    var consoResult = OrdreFabricationRules.NomencConsoPourCreationHabillage(
                        newOrdreFabricationUi.OrdreFabrication, 
                        newOrdreFabricationUi.Consommation,
                        e.EntityView);
                    if (e.EntityView.CheckBusinessResult(consoResult))
                    {
                        newOrdreFabricationUi.Consommation = consoResult.Value;
                        var param = new ParamHabillageOrdreFabricationUI { EstEnConsultation = false, OrdreFabricationUI = newOrdreFabricationUi };
                        // Same truncation of the date to its day as for bottling.
                        param.OrdreFabricationUI.OrdreFabrication.Dt = param.OrdreFabricationUI.OrdreFabrication.Dt.Date;
                        UIFormProxy<SaisieHabillageFormProxy>.Instance.Show(param);
                    }
                }
            }
        }

        public static readonly ViewBase<ItemOfEntity<OrdreFabricationUI>>.ViewCommandProperty<SaisieOrdreFabricationModule> ConsulterHabillageCommandProperty
            = new ViewCommandProperty<SaisieOrdreFabricationModule>("ConsulterHabillageCommand", ConsulterHabillageCommandProperty_Execute);

        public ViewCommand ConsulterHabillageCommand
        {
            get { return this.GetValue(ConsulterHabillageCommandProperty); }
        }

        private static void ConsulterHabillageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieOrdreFabricationModule> e)
        {
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Stocks.MvtStockHabillageConsultation))
            {
                if (e.EntityView.SauverModuleSiNecessaire())
                {
                    // The first dressing linked to the order opens read-only;
                    // ConsulterHabillageVisibility shows this button only when Habillages is
                    // non-empty.
                    var param = new ParamHabillageUI { EstEnConsultation = true, HabillageId = e.EntityView.CurrentItem.OrdreFabrication.Habillages[0] };
                    UIFormProxy<SaisieHabillageFormProxy>.Instance.Show(param);
                }
            }
        }

        #region  Nomenclature

        /// <summary>
        /// Hands the current item's consumption to the nomenclature view, or null before any item
        /// exists.
        /// </summary>
        public NomencConsoView NomencConsoView
        {
            get 
            {
                if (this.CurrentItem != null)
                {
                    return this.CurrentItem.Consommation; 
                }
                
                return null;
            }
        }

        /// <summary>
        /// The nomenclature display is always in packaging mode for this module.
        /// </summary>
        public bool ModeAffichageCondi
        {
            get { return true; }
        }

        public bool SyntheseExpanded { get; set; }

        /// <summary>
        /// The property returns a resource key, not the message text; the nomenclature view
        /// resolves it.
        /// </summary>
        public string MsgSuppressionNomenclature
        {
            get { return "GestionCom.Stock.SaisieOrdreFabricationForm.ConfirmSupprNomenclature"; }
        }

        /// <summary>
        /// An empty id returns a freshly constructed result without calling the service; what that
        /// result holds is defined by BusinessResult. The next three lookups follow the same
        /// pattern.
        /// </summary>
        public BusinessResult<Produit> DonnerProduit(Guid produitId)
        {
            BusinessResult<Produit> retour = new BusinessResult<Produit>();
            if (!produitId.IsNullOrEmpty())
            {
                retour = this.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitId);
            }

            return retour;
        }

        /// <summary>
        /// Packaging lookup used by the nomenclature rules; an empty id short-circuits as for
        /// products.
        /// </summary>
        public BusinessResult<Conditionnement> DonnerConditionnement(Guid condiId)
        {
            BusinessResult<Conditionnement> retour = new BusinessResult<Conditionnement>();
            if (!condiId.IsNullOrEmpty())
            {
                retour = this.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription).DonnerElement(condiId);
            }

            return retour;
        }

        /// <summary>
        /// Product family lookup; an empty id skips the service call.
        /// </summary>
        public BusinessResult<FamArt> DonnerFamArt(Guid famPdtId)
        {
            BusinessResult<FamArt> retour = new BusinessResult<FamArt>();
            if (!famPdtId.IsNullOrEmpty())
            {
                retour = this.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(famPdtId);
            }

            return retour;
        }

        /// <summary>
        /// Alcohol lookup; an empty id skips the service call.
        /// </summary>
        public BusinessResult<VinAlc> DonnerVinAlc(Guid vinAlcId)
        {
            BusinessResult<VinAlc> retour = new BusinessResult<VinAlc>();
            if (!vinAlcId.IsNullOrEmpty())
            {
                retour = this.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(vinAlcId);
            }

            return retour;
        }
        #endregion

        #region Commandes

        /// <summary>
        /// DependOn lists the property paths whose change triggers a refresh of this value. The
        /// value is visible only when an item and order exist and at least one bottling is linked.
        /// </summary>
        [DependOn("CurrentItem.OrdreFabrication.MisesBt")]
        public Visibility ConsulterMiseVisibility
        {
            get
            {
                if (this.CurrentItem == null || this.CurrentItem.OrdreFabrication == null || this.CurrentItem.OrdreFabrication.MisesBt.IsNullOrEmpty())
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The value is visible only when an item and order exist and at least one dressing is
        /// linked.
        /// </summary>
        [DependOn("CurrentItem.OrdreFabrication.Habillages")]
        public Visibility ConsulterHabillageVisibility
        {
            get
            {
                if (this.CurrentItem == null || this.CurrentItem.OrdreFabrication == null || this.CurrentItem.OrdreFabrication.Habillages.IsNullOrEmpty())
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The creation button shows only while the order has neither a bottling nor a dressing, so
        /// these buttons create at most one of the two per order.
        /// </summary>
        [DependOn("CurrentItem.OrdreFabrication.MisesBt")]
        [DependOn("CurrentItem.OrdreFabrication.Habillages")]
        public Visibility CreationMiseVisibility
        {
            get
            {
                if (this.CurrentItem == null || this.CurrentItem.OrdreFabrication == null || !this.CurrentItem.OrdreFabrication.MisesBt.IsNullOrEmpty() || !this.CurrentItem.OrdreFabrication.Habillages.IsNullOrEmpty())
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The action is enabled only once a product is chosen on the order; without an item, order
        /// or product it stays disabled.
        /// </summary>
        [DependOn("CurrentItem.OrdreFabrication.IsInitialized")]
        [DependOn("CurrentItem.OrdreFabrication.ProduitId")]
        public RightType CreationMiseRightType
        {
            get
            {
                if (this.CurrentItem == null || this.CurrentItem.OrdreFabrication == null || this.CurrentItem.OrdreFabrication.ProduitId.IsNullOrEmpty())
                {
                    return RightType.Disable;
                }

                return RightType.Enable;
            }
        }

        /// <summary>
        /// Printing follows the same rule: the action stays disabled until the order has a product.
        /// </summary>
        [DependOn("CurrentItem.OrdreFabrication.IsInitialized")]
        [DependOn("CurrentItem.OrdreFabrication.ProduitId")]
        public RightType ImprimerRightType
        {
            get
            {
                if (this.CurrentItem == null || this.CurrentItem.OrdreFabrication == null || this.CurrentItem.OrdreFabrication.ProduitId.IsNullOrEmpty())
                {
                    return RightType.Disable;
                }

                return RightType.Enable;
            }
        }

        /// <summary>
        /// Same rule as CreationMiseVisibility: the value is hidden as soon as any bottling or
        /// dressing exists.
        /// </summary>
        [DependOn("CurrentItem.OrdreFabrication.MisesBt")]
        [DependOn("CurrentItem.OrdreFabrication.Habillages")]
        public Visibility CreationHabillageVisibility
        {
            get
            {
                if (this.CurrentItem == null || this.CurrentItem.OrdreFabrication == null || !this.CurrentItem.OrdreFabrication.MisesBt.IsNullOrEmpty() || !this.CurrentItem.OrdreFabrication.Habillages.IsNullOrEmpty())
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

         /// <summary>
         /// Dressing creation is enabled only once a product is set, matching the bottling creation
         /// rule.
         /// </summary>
         [DependOn("CurrentItem.OrdreFabrication.IsInitialized")]
        [DependOn("CurrentItem.OrdreFabrication.ProduitId")]
        public RightType CreationHabillageRightType
        {
            get
            {
                if (this.CurrentItem == null || this.CurrentItem.OrdreFabrication == null || this.CurrentItem.OrdreFabrication.ProduitId.IsNullOrEmpty())
                {
                    return RightType.Disable;
                }

                return RightType.Enable;
            }
        }

        #endregion

        /// <summary>
        /// The window state is keyed on the manufacturing-order window with a null SocieteId, so it
        /// is not tied to a particular company.
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                return new EtatFenetre { FenetreId = CommonCst.Fenetre.OrdreFabrication, SocieteId = null};
            }
        }

    }
}
