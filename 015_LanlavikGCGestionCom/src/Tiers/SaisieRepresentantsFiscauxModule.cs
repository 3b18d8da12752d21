/*
 * Runs the entry screen for fiscal representatives. Construction attaches the manager's load and
 * save handlers, the property-change handlers and the current-item handler, then runs the default
 * load. On save, a pending deletion takes priority over edits: the first deleted entity is
 * checked, deleted through the service, removed on the interop side, and the representative list
 * is invalidated. Otherwise the first modified entity, or the first added one, is saved, followed
 * by its comment if it changed. Comments load lazily, and the Invisible and Inutilisable flags are
 * kept from both being true.
 */
using Lanlavik.CFGIP.General.Services.Contrats;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.UI.Reference;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Common.UI.Reference;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.RepresentantFiscal.Rules;
using Lanlavik.GC.GestionCom.RepresentantFiscal.UI.Properties;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers.SaisieRepresentantsFiscaux;
using Lanlavik.GC.GestionCom.UIContracts;
using Lanlavik.Reporting;
using Lanlavik.Reporting.Client;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieRepresentantsFiscauxModule : SaisieTiersListModuleBase<RepresentantFiscal, RepresentantFiscalUI, SaisieRepresentantsFiscaux.RepresentantFiscalUIView>
    {
        /// <summary>
        /// Names the table, schema, key column and content column that hold a representative's
        /// comment text.
        /// </summary>
        public override CommentaireContexteUI InitialiserCommentaireContexte()
        {
            return 
                new CommentaireContexteUI
                {
                    NomChampCle = "RepresentantFiscalId",
                    NomChampCommentaire = "Contenu",
                    NomTable = "RepresentantFiscalCommentaire",
                    SchemaBDD = "GCGestCom"
                };
        }

        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Expedition.ParametreTiersRepresentantFiscauxCreation; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Expedition.ParametreTiersRepresentantFiscauxModification; }
        }

        /// <summary>
        /// Stays null until InitialiserCle is called, and while it is null no deep copy happens on
        /// a selection change.
        /// </summary>
        private RepresentantFiscal _representantFiscal;

        /// <summary>
        /// The object given here is passed as the second argument to CloneableManager.DeepCopy,
        /// with the newly selected item's Tiers, each time the current item changes.
        /// </summary>
        internal void InitialiserCle(RepresentantFiscal representantFiscal)
        {
            _representantFiscal = representantFiscal;
        }

        /// <summary>
        /// Retourner le code de la fonctionnalité concernant la suppression
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Expedition.ParametreTiersRepresentantFiscauxSuppression; }
        }
        
        public override CoordonneesView ObtenirCoordonneesView()
        {
            // Like the other coordinate, phone, email and site getters below, this reads through
            // CurrentItems.CurrentItem.Tiers, so a current item must exist when it is called.
            return CurrentItems.CurrentItem.Tiers.Entreprise.Coordonnees;
        }
        
        public override ListView<TelephoneView> ObtenirTelephoneViews()
        {
            return CurrentItems.CurrentItem.Tiers.Telephones;
        }

        public override ListView<EmailView> ObtenirEmailsViews()
        {
            return CurrentItems.CurrentItem.Tiers.Emails;
        }

        public override string ObtenirSiteWeb()
        {
            return CurrentItems.CurrentItem.Tiers.Entreprise.Coordonnees.SiteWeb;
        }

        public SaisieRepresentantsFiscauxModule()
        {
            InitialiserModule();
        }

        /// <summary>
        /// SaisieTiersList is assigned before InitialiserModule, so it is already set when the
        /// default load at the end of initialisation runs.
        /// </summary>
        public SaisieRepresentantsFiscauxModule(ISaisieTiersList saisieTiersListe)
        {
            SaisieTiersList = saisieTiersListe;
            InitialiserModule();
        }

        private void InitialiserModule()
        {
            Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);

            // These Changed events belong to the property descriptions, not to one view, so each
            // handler works on the view passed in its event arguments.
            RepresentantFiscalUIView.CommentaireProperty.Changed += 
                new EventHandler<Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepresentantFiscalUI, RepresentantFiscalUIView, string>>(CommentaireProperty_Changed);
            RepresentantFiscalView.InutilisableProperty.Changed +=
                new EventHandler<Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepresentantFiscal, RepresentantFiscalView, bool?>>(InutilisableProperty_Changed);
            RepresentantFiscalView.InvisibleProperty.Changed +=
                new EventHandler<Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepresentantFiscal, RepresentantFiscalView, bool>>(InvisibleProperty_Changed);

            OngletBlocNoteEstVisibleProperty.Changed += 
                new EventHandler<Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ListOfEntities<RepresentantFiscalUI>, SaisieRepresentantsFiscauxModule, bool>>(OngletBlocNoteEstVisibleProperty_Changed);
            
            CurrentItemsProperty.CurrentItemChange += 
                new EventHandler<Windows.Data.PropertyDescription.CurrentItemChangeEventArgs<RepresentantFiscalUIView>>(CurrentItemsProperty_CurrentItemChange);
            
            // Comes after every subscription, so all handlers are attached before the default load
            // runs.
            Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// Does work only when the base save succeeded. Success is forced to false first, so every
        /// early return reports failure, and it is set back to true only when nothing needs saving
        /// or every step has passed.
        /// </summary>
        private void Manager_SaveExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            if (e.Success)
            {
                Wait.EnableWaitStatus();
                try
                {
                    e.Success = false;

                    var businessResult = new BusinessResult();

                    // Only the first deleted entity is handled, and while any deletion is pending,
                    // modified or added entities are not saved in this pass.
                    if (DeletedEntities.Count > 0)
                    {
                        // The interop check is made by third-party code, and the save stops if the
                        // merged result has errors or the answer is false.
                        var businessResultBoolean = TiersInteropServiceProxy.Instance.EstSuppressionRepresentantFiscalAutorise(DeletedEntities[0].Tiers.Code);
                        businessResult.Merge(businessResultBoolean);

                        if (!CheckBusinessResult(businessResult) || !businessResultBoolean.Value) return;

                        // The service receives whether this third party also holds another role,
                        // together with its Id.
                        var aAutreRole = GestionRolesTiersRules.PossedeAutreRole(DeletedEntities[0].Tiers);
                        var businessResultSuppression = ServiceProviderHelper<IRepresentantFiscalService>.Instance.SupprimerRepresentantFiscal(DeletedEntities[0].Tiers.Id, aAutreRole);
                        businessResult.Merge(businessResultSuppression);

                        if (!CheckBusinessResult(businessResult)) return;

                        // The interop removal by code and the list invalidation run only after the
                        // service deletion has passed the business-result check.
                        TiersInteropServiceProxy.Instance.SupprimerRepresentantFiscalParCode(DeletedEntities[0].Tiers.Code);
                        InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).RepreFiscUIService.InvaliderListe();
                    }
                    else
                    {
                        // A modified entity takes priority over an added one. With no modified and
                        // one added entity, the added one is saved. With neither, the save reports
                        // success and does nothing.
                        RepresentantFiscalUI RepresentantFiscal = ModifiedEntities.Count == 0 ? AddedEntities.FirstOrDefault() : ModifiedEntities.FirstOrDefault();
                        if (RepresentantFiscal == null)
                        {
                            e.Success = true;
                            return;
                        }

                        // The returned Value is a string. When it is not empty, it is written back
                        // below as the representative's code.
                        var businessResultInsertion = ServiceProviderHelper<IRepresentantFiscalService>.Instance.SauverRepresentantFiscal(RepresentantFiscal.Tiers, false);

                        businessResult.Merge(businessResultInsertion);
                        if (!CheckBusinessResult(businessResult)) return;
                        // The local copy is updated only once the service has saved the third party.
                        TiersInteropServiceProxy.Instance.SauverRepresentantFiscal(RepresentantFiscal.Tiers.Id);

                        if (!StringHelper.IsNullOrEmpty(businessResultInsertion.Value))
                        {
                            // This writes to the current item, not to the entity just saved, and
                            // it bypasses an edit session.
                            CurrentItems.CurrentItem.Tiers.SetValueWithoutEdit(RepresentantFiscalView.CodeProperty, businessResultInsertion.Value);
                        }
                        // The comment is saved after the third party, keyed by its Id. The flag is
                        // cleared only on success, so a failed comment save leaves it set for the
                        // next save.
                        if (CommentaireModifie)
                        {
                            businessResult.Merge(ModuleTiersCommun.SauverCommentaire(CurrentItems.CurrentItem.Commentaire, RepresentantFiscal.Tiers.Id));
                            if (!CheckBusinessResult(businessResult)) return;
                            CommentaireModifie = false;
                        }
                        InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).RepreFiscUIService.InvaliderListe();
                    }

                    e.Success = true;
                }
                finally
                {
                    // Turns off the wait status on every exit from the try block, including the
                    // early returns.
                    Wait.DisableWaitStatus();
                }
            }
        }

        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                return new EtatFenetre { FenetreId = CommonCst.Fenetre.ParamRepresentantFiscal };
            }
        }

        /// <summary>
        /// On a new selection, loads that item's comment if the notepad tab is shown. Then, when
        /// InitialiserCle has supplied a target, deep-copies the new item's third party with it.
        /// </summary>
        private void CurrentItemsProperty_CurrentItemChange(object sender, Windows.Data.PropertyDescription.CurrentItemChangeEventArgs<RepresentantFiscalUIView> e)
        {
            if (OngletBlocNoteEstVisible)
            {
                ChargerCommentaire();
            }
            if (e.NewCurrentItem != null && e.NewCurrentItem.Entity != null && _representantFiscal != null)
            {
                CloneableManager.DeepCopy(e.NewCurrentItem.Entity.Tiers, _representantFiscal);
            }
        }

        /// <summary>
        /// Showing the notepad tab loads the current item's comment; hiding it does nothing.
        /// </summary>
        private void OngletBlocNoteEstVisibleProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ListOfEntities<RepresentantFiscalUI>, SaisieRepresentantsFiscauxModule, bool> e)
        {
            if (e.CurrentValue)
            {
                ChargerCommentaire();
            }
        }

        private void ChargerCommentaire()
        {
            // CommentaireCharge limits loading to once per item. After a failed result the flag
            // stays false, so the next tab display or selection tries again.
            if (CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.CommentaireCharge)
            {
                var textCommentaire = ModuleTiersCommun.ChargerCommentaire(CurrentItems.CurrentItem.Tiers.Id);
                if (CheckBusinessResult(textCommentaire))
                {
                    CurrentItems.CurrentItem.SetValueWithoutEdit(RepresentantFiscalUIView.CommentaireProperty, textCommentaire.Value);
                    CurrentItems.CurrentItem.CommentaireCharge = true;
                }
            }
        }

        /// <summary>
        /// Keeps Visibilite the inverse of Invisible. The handler opens an edit only when none is
        /// in progress and closes only the edit it opened.
        /// </summary>
        private void InvisibleProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepresentantFiscal, RepresentantFiscalView, bool> e)
        {
            var beginedit = false;
            if (!e.EntityView.IsEditing)
            {
                e.EntityView.BeginEdit();
                beginedit = true;
            }

            // Example: with Inutilisable true and Invisible set to true, Inutilisable becomes
            // false and Visibilite false. If clearing Inutilisable raises its own Changed event,
            // that handler ignores false values.
            if (e.EntityView.Inutilisable.HasValue && e.EntityView.Inutilisable.Value && e.CurrentValue)
                e.EntityView.Inutilisable = false;

            e.EntityView.Visibilite = !e.CurrentValue;

            if (beginedit)
            {
                e.EntityView.EndEdit();
            }
        }

        /// <summary>
        /// Marking an invisible item as Inutilisable clears Invisible. If that raises
        /// InvisibleProperty_Changed with false, the other handler only sets Visibilite to true and
        /// leaves Inutilisable alone.
        /// </summary>
        private void InutilisableProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepresentantFiscal, RepresentantFiscalView, bool?> e)
        {
            if (e.EntityView.Invisible && e.CurrentValue.HasValue && e.CurrentValue.Value)
            {
                var beginedit = false;
                if (!e.EntityView.IsEditing)
                {
                    e.EntityView.BeginEdit();
                    beginedit = true;
                }

                e.EntityView.Invisible = false;

                if (beginedit)
                {
                    e.EntityView.EndEdit();
                }
            }
        }

        private void CommentaireProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepresentantFiscalUI, RepresentantFiscalUIView, string> e)
        {
            // Any comment change marks the comment for saving on the next successful third-party
            // save.
            CommentaireModifie = true;
        }

        /// <summary>
        /// Retourner la variable OuvrirInfosAcciseCommand
        /// </summary>
        public ViewCommand OuvrirInfosAcciseCommand
        {
            get { return GetValue(OuvrirInfosAcciseCommandProperty); }
        }

        /// <summary>
        /// Retourner la propriété OuvrirInfosAcciseCommand
        /// </summary>
        public static readonly Windows.Data.Internal.ViewBase<ListOfEntities<RepresentantFiscalUI>>.ViewCommandProperty<SaisieRepresentantsFiscauxModule> OuvrirInfosAcciseCommandProperty = new Windows.Data.Internal.ViewBase<Windows.Data.ListOfEntities<Lanlavik.GC.GestionCom.Tiers.RepresentantFiscalUI>>.ViewCommandProperty<SaisieRepresentantsFiscauxModule>("OuvrirInfosAcciseCommand", OuvrirInfosAcciseCommandProperty_Execute, new IExtendedInputGesture[0]);

        /// <summary>
        /// Lancer l'événement Execute de OuvrirInfosAcciseCommand
        /// </summary>
        private static void OuvrirInfosAcciseCommandProperty_Execute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<SaisieRepresentantsFiscauxModule> e)
        {
            // Pushes the focused control's pending value to its source first, so the check below
            // sees what was just typed.
            Windows.BindingHelper.UpdateSourceFromFocusedElement();
            // The excise window opens only when there is a current item with a third party and the
            // excise check on its UpdatingEntity passes CheckBusinessResult; otherwise nothing
            // opens.
            if (e.EntityView.CurrentItems.CurrentItem != null && e.EntityView.CurrentItems.CurrentItem.Tiers != null && e.EntityView.CheckBusinessResult(RepresentantFiscalRules.VerifierNumeroAcciseRepresentantFiscal(e.EntityView.CurrentItems.CurrentItem.Tiers.UpdatingEntity)))
            {
                Windows.UIFormProxy<Lanlavik.GC.Gamma.InfosNrAcciseFormProxy>.Instance.ShowModal(e.EntityView.CurrentItems.CurrentItem.Tiers.NrAccise);
            }
        }

        public static Visibility AffichageBoutonVerificationNrAccise
        {
            get
            {
                // Visible only when both EstSurUnSiteCentral and EstLogicielViticole are true.
                // Otherwise Hidden, which in WPF still keeps the button's layout space.
                return UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole
                    ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Retourner la variable AfficherRepresentrantsFiscauxNonVisibles
        /// </summary>
        public bool AfficherRepresentrantsFiscauxNonVisibles
        {
            get { return GetValue(AfficherRepresentrantsFiscauxNonVisiblesProperty); }
            set { SetValue(AfficherRepresentrantsFiscauxNonVisiblesProperty, value); }
        }

        /// <summary>
        /// Retourner la propriété AfficherRepresentrantsFiscauxNonVisibles
        /// </summary>
        public static readonly Windows.Data.Internal.ViewBase<ListOfEntities<RepresentantFiscalUI>>.ViewValueProperty<SaisieRepresentantsFiscauxModule, bool> AfficherRepresentrantsFiscauxNonVisiblesProperty = new Windows.Data.Internal.ViewBase<Windows.Data.ListOfEntities<Lanlavik.GC.GestionCom.Tiers.RepresentantFiscalUI>>.ViewValueProperty<SaisieRepresentantsFiscauxModule, bool>("AfficherRepresentrantsFiscauxNonVisibles");

        /// <summary>
        /// Retourner la variable AfficherRepresentrantsFiscauxInutilisables
        /// </summary>
        public bool AfficherRepresentrantsFiscauxInutilisables
        {
            get { return GetValue(AfficherRepresentrantsFiscauxInutilisablesProperty); }
            set { SetValue(AfficherRepresentrantsFiscauxInutilisablesProperty, value); }
        }

        /// <summary>
        /// Retourner la propriété AfficherRepresentrantsFiscauxInutilisables
        /// </summary>
        public static readonly Windows.Data.Internal.ViewBase<ListOfEntities<RepresentantFiscalUI>>.ViewValueProperty<SaisieRepresentantsFiscauxModule, bool> AfficherRepresentrantsFiscauxInutilisablesProperty = new Windows.Data.Internal.ViewBase<Windows.Data.ListOfEntities<Lanlavik.GC.GestionCom.Tiers.RepresentantFiscalUI>>.ViewValueProperty<SaisieRepresentantsFiscauxModule, bool>("AfficherRepresentrantsFiscauxInutilisables");

        /// <summary>
        /// Setting this to true triggers comment loading for the current item through its Changed
        /// handler.
        /// </summary>
        public bool OngletBlocNoteEstVisible
        {
            get { return GetValue(OngletBlocNoteEstVisibleProperty); }
            set { SetValue(OngletBlocNoteEstVisibleProperty, value); }
        }
        public static readonly Windows.Data.Internal.ViewBase<ListOfEntities<RepresentantFiscalUI>>.ViewValueProperty<SaisieRepresentantsFiscauxModule, bool> OngletBlocNoteEstVisibleProperty = new Windows.Data.Internal.ViewBase<Windows.Data.ListOfEntities<RepresentantFiscalUI>>.ViewValueProperty<SaisieRepresentantsFiscauxModule, bool>("OngletBlocNoteEstVisible");

        public override Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination ObtenirTypeDenominationTiersCourant()
        {
            // Like the coordinate getters, this needs a current item with its Tiers and Entreprise
            // set.
            return CurrentItems.CurrentItem.Tiers.Entreprise.Description.TypeEntreprise;
        }

        public override TypeTiersEnum ObtenirTypeTiers()
        {
            // Constant: this module always reports the fiscal-representative tiers type.
            return TypeTiersEnum.RepresentantFiscal;
        }
    }
}
