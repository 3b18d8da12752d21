/*
 * Drives the representative entry screen inside a list-based third-party editing module. On
 * construction it subscribes to events for denomination changes, comment edits, current-item
 * changes, comment-tab selection, and the manager's load and save, then runs the default load.
 * After each successful manager save, Manager_SaveExecuted looks for a single deleted, modified or
 * added entity and sends it to a deletion service, a commission-aware save or a plain save. It
 * sets e.Success to false when it refuses. When dependencies block a deletion, the representative
 * can be marked unusable instead; two private flags carry that outcome to
 * ManagerAfterSaveExecuted, which applies it to the on-screen item. Comments load only when the
 * comments tab is selected, and the "create as another role" button visibilities follow the
 * current item's denomination.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Runtime.CompilerServices;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Globalization;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;

using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieRepresentants;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.Common.Client;

using Lanlavik.ServiceModel;

using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common.Droits;
using Lanlavik.CFGIP.General.Client;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieRepresentantsModule : SaisieTiersListModuleBase<Representant, RepresentantUI, RepresentantUIView>
    {
        #region Constructeur

        /// <summary>
        /// Both constructors go through Initialiser, so each instance wires its event handlers once
        /// and runs the default load once.
        /// </summary>
        public SaisieRepresentantsModule()
        {
            Initialiser();
        }

        #endregion

        #region Propriétés de dependances

        /// <summary>
        /// Gets or sets un booléen permettant de savoir si on doit désactiver le représentant après la sauvegarde
        /// </summary>
        private bool _renduInutilisableParCode;

        /// <summary>
        /// Gets or sets un booléen permettant de savoir si un représentant qui n'est pas visible doit etre rendu visible
        /// </summary>
        private bool _renduVisibleParCode;

        /// <summary>
        /// Représentant recopié lors du changement de l'élément courant
        /// </summary>
        private Representant _representant;

        #endregion

        #region Evenements

        /// <summary>
        /// Mise a jour des visibilités des boutons fonctions
        /// </summary>
        void TypeDenominationProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Representant, RepresentantView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> e)
        {
            // Every "create as" button depends on whether the tiers is a natural person, so any
            // denomination change recomputes all of them.
            MettreAJourVisibiliteBoutonsAutresRoles();
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Initialiser le représentant courant
        /// </summary>
        /// <param name="representant"></param>
        internal void InitialiserCle(Representant representant)
        {
            // Until this is called, _representant stays null and the current-item handler skips
            // its DeepCopy call.
            _representant = representant;
        }

        /// <summary>
        /// The hosting form is assigned before Initialiser so that it is already set when
        /// LoadExecutedDefault runs at the end of initialisation.
        /// </summary>
        public SaisieRepresentantsModule(ISaisieTiersList formSaisie)
        {
            SaisieTiersList = formSaisie;
            Initialiser();
        }

        /// <summary>
        /// Subscribes all handlers first and only then asks the manager for the default load, so
        /// the handlers are attached before that load runs.
        /// </summary>
        private void Initialiser()
        {
            ((UpdatablePropertyDescriptor<Representant, RepresentantView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>)RepresentantView.TypeDenominationProperty).Changed += (TypeDenominationProperty_Changed);

            // SaveExecuted is reached through a cast to UIModuleManager, which throws
            // InvalidCastException if the manager is of another type.
            this.Manager.LoadExecuted += Manager_LoadExecuted;
            ((UIModuleManager)this.Manager).SaveExecuted += Manager_SaveExecuted;
            RepresentantUIView.CommentaireProperty.Changed += CommentaireProperty_Changed;
            CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;

            OngletCommentairesAccedeProperty.Changed += OngletCommentairesAccedeProperty_Changed;

            this.Manager.LoadExecutedDefault(this);
        }

        private void CommentaireProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepresentantUI, RepresentantUIView, string> e)
        {
            // Marks the comment as dirty; SauvegarderRepresentant writes the comment only while
            // this flag is set and clears it after a successful write.
            this.CommentaireModifie = true;
        }

        /// <summary>
        /// Runs after the manager's save and returns at once on failure. It handles only a
        /// collection holding exactly one entity, checked in the order deleted, then modified, then
        /// added. Setting e.Success to false reports the refusal or failure back to the caller.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (!e.Success)
            {
                /* Si la sauvegarde n'a pas réussi on sort de la procédure. */
                return;
            }

            if (this.DeletedEntities.Count == 1)
            {
                var tiersASupprimer = this.DeletedEntities.First();

                // Violations mean the code is still referenced elsewhere, so physical deletion is
                // replaced by an offer to make the representative unusable.
                var resultatVerification = TiersInteropServiceProxy.Instance.EstSuppressionRepresentantAutorisee(tiersASupprimer.Tiers.Code);
                if (resultatVerification.HasViolations())
                {
                    // On a des dépendances ==> On propose de faire une suppression logique
                    if (DialogBox.ShowMessage(resultatVerification.GetAllViolationMessages() + Environment.NewLine + ApplicationResources.Instance.GetString("Common.Commun.DesirezRendreInutilisable"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // The user accepted logical deletion; a failure of RendreInutilisable
                        // fails the save, and in both cases the physical deletion below is
                        // skipped.
                        if (!this.CheckBusinessResult(RendreInutilisable(tiersASupprimer)))
                        {
                            e.Success = false;
                        }
                        return;
                    }
                    else
                    {
                        // The user declined, so nothing is deleted and the save is reported as
                        // failed.
                        e.Success = false;
                        return;
                    }
                }

                // Computed before deletion and passed to SupprimerRepresentant together with the
                // tiers id and denomination.
                bool aPossedeAutreRole = GestionRolesTiersRules.PossedeAutreRole(tiersASupprimer.Tiers);

                // The interop copy is removed by code, and the cached list is invalidated, only
                // when the service deletion succeeds.
                if (CheckBusinessResult(ServiceProviderHelper<IRepresentantService>.Instance.SupprimerRepresentant(tiersASupprimer.Tiers.Id, aPossedeAutreRole, tiersASupprimer.Tiers.TypeDenomination)))
                {
                    TiersInteropServiceProxy.Instance.SupprimerRepresentantParCode(tiersASupprimer.Tiers.Code);

                    ////On n'invalide la liste que si la suppression est réussie
                    this.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).RepresentantUIService.InvaliderListe();
                }
            }
            else if (this.ModifiedEntities.Count == 1)
            {
                var representantAEnregistrer = this.ModifiedEntities.First();

                // Modification du représentant courant
                var paramCommi = this.CurrentItems.CurrentItem.Tiers.ParamCommi;
                // The commission base comes from the current screen item, not from
                // representantAEnregistrer.
                var baseCalculCommissionCourante = paramCommi.BaseCalculCommissionId;
                bool estBaseCalculCommissionMontantParQuantite = string.Equals(baseCalculCommissionCourante, TiersCst.BaseCalculCommission.IdMontantParQuantite, StringComparison.OrdinalIgnoreCase);

                bool mettreAJourLesTauxClientsAssocies = false;

                // True only when an old base id was recorded and differs ordinally from the
                // current one. For example, old "A" and current "B" gives true; an old value of
                // null gives false whatever the current value is.
                var somethingChanged = paramCommi.AncienBaseCalculCommissionId != null && !string.Equals(paramCommi.AncienBaseCalculCommissionId, paramCommi.BaseCalculCommissionId, StringComparison.Ordinal);
                // This test ignores case, while the change test above is ordinal, so a change in
                // letter case alone counts as a change but cannot flip this test.
                var ancienneBaseCalculCommissionMontantParQuantite = string.Equals(paramCommi.AncienBaseCalculCommissionId, TiersCst.BaseCalculCommission.IdMontantParQuantite, StringComparison.OrdinalIgnoreCase);

                // The warning appears only when the base moves to or away from the quantity-based
                // amount. Switching between two other bases saves without a prompt and without
                // updating client rates.
                if (somethingChanged && (estBaseCalculCommissionMontantParQuantite || ancienneBaseCalculCommissionMontantParQuantite))
                {
                    var avertissement = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.Avertissement_RG_TI_REP_SAI_SC03_008");
                    // Refusing the warning aborts the whole save; accepting it asks the save
                    // service to update the associated client rates.
                    if (AvertissementValideParUtilisateur(avertissement))
                    {
                        mettreAJourLesTauxClientsAssocies = true;
                    }
                    else
                    {
                        e.Success = false;
                        return;
                    }
                }
 
                // A failed save leaves AncienBaseCalculCommissionId set, so the next save attempt
                // detects the same change and warns again.
                if (CheckBusinessResult(SauvegarderRepresentant(representantAEnregistrer, mettreAJourLesTauxClientsAssocies)))
                {
                    // lancement de traitement de mise à jour si la méthode de calcul des commissions est modifiée
                    if (mettreAJourLesTauxClientsAssocies)
                    {
                        // The rate and base update job starts only after the service save has
                        // succeeded. The old base id is then cleared so that a later save without
                        // a change does not warn again.
                        TiersInteropServiceProxy.Instance.LancerMiseAJourBaseEtTauxCommission(this.CurrentItems.CurrentItem.Tiers.Code);
                    }

                    // Réinitialiser l'ancien libellé trouvé en BDD
                    paramCommi.AncienBaseCalculCommissionId = null;
                }
            }
            else if (this.AddedEntities.Count == 1)
            {
                var representantAAjouter = this.AddedEntities.First();

                // A new representative is saved without updating client rates; a failure is only
                // reported and does not change e.Success.
                CheckBusinessResult(SauvegarderRepresentant(representantAAjouter, false));
            }
        }

        /// <summary>
        /// Saves a deep copy with Inutilisable set, so the on-screen item is not edited here. On
        /// success it sets flags that ManagerAfterSaveExecuted uses to mirror the change on the
        /// screen item.
        /// </summary>
        private BusinessResult RendreInutilisable(RepresentantUI representantASupprimer)
        {
            var representantModifie = CloneableManager.DeepCopy(representantASupprimer);
            representantModifie.Tiers.Inutilisable = true;
            // The hidden state is read from the current screen item, and a hidden item is also
            // made visible in the copy before saving.
            if (this.CurrentItems.CurrentItem.Tiers.NonVisible)
            {
                // il faut le rendre visible sinon on ne peut pas le rendre utilisable
                representantModifie.Tiers.Visibilite = true;
            }
            var resultatSauvegarde = SauvegarderRepresentant(representantModifie, false);
            if (resultatSauvegarde.IsSuccess)
            {
                _renduInutilisableParCode = true;

                if (this.CurrentItems.CurrentItem.Tiers.NonVisible)
                {
                    _renduVisibleParCode = true;
                }

                // When unusable tiers are shown, the entity is taken out of DeletedEntities and
                // the current item is refreshed.
                if (this.AfficherTiersInutilisables)
                {
                    this.DeletedEntities.Clear();

                    this.CurrentItems.CurrentItem.Refresh();
                }
            }
            return resultatSauvegarde;
        }
        /// <summary>
        /// Forces the deduction flags off for the quantity base, calls the save service, stops on
        /// failure, synchronises interop by id, shows any returned code, saves a dirty comment,
        /// then invalidates the cached list. A failed comment save returns before that
        /// invalidation.
        /// </summary>
        private BusinessResult SauvegarderRepresentant(RepresentantUI representantASauvegarder, bool mettreAJourTauxClientsAssocies)
        {
            var businessResult = new BusinessResult();

            var currentTiers = representantASauvegarder.Tiers;
            var paramCommi = currentTiers.ParamCommi;

            // Si commission à la quantité -- Les paramètres « Ristourne », « Frais de port » et « Droit de base » ne doivent plus être affichés dans la page de Paramétrage du commissionnement
            // Ils doivent être mis à « non » dans l’objet transmis au service de sauvegarde, lorsque la commission est à la quantité.

            if (string.Equals(paramCommi.BaseCalculCommissionId, TiersCst.BaseCalculCommission.IdMontantParQuantite, StringComparison.OrdinalIgnoreCase))
            {
                // These flags are cleared on the entity being saved; the Refresh below targets the
                // current item's ParamCommi so the screen shows the cleared values.
                paramCommi.DeduireDroitBase = false;
                paramCommi.DeduireFraisPort = false;
                paramCommi.DeduireRistourne = false;
                this.CurrentItems.CurrentItem.Tiers.ParamCommi.Refresh();
            }

            var sauvRepresentantResult = ServiceProviderHelper<IRepresentantService>.Instance.SauverRepresentant(currentTiers, mettreAJourTauxClientsAssocies, false);
            businessResult.Merge(sauvRepresentantResult);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            // Synchroniser le représentant sauvegardé
            TiersInteropServiceProxy.Instance.SauverRepresentant(currentTiers.Id);

            //Si sauvegarde en création, je mets a jour le code sur l'écran
            if (!String.IsNullOrWhiteSpace(sauvRepresentantResult.Value))
            {
                // A blank Value leaves the code untouched; a non-blank one, as returned on
                // creation, is written to the current item with SetValueWithoutEdit.
                this.CurrentItems.CurrentItem.Tiers.SetValueWithoutEdit(RepresentantView.CodeProperty, sauvRepresentantResult.Value);
            }

            if (CommentaireModifie)
            {
                // The comment text comes from the current item and is keyed by the saved tiers id.
                // On failure, CommentaireModifie stays true, so the comment is retried on the next
                // save.
                var resultsauvegarderCommentaire = ModuleTiersCommun.SauverCommentaire(this.CurrentItems.CurrentItem.Commentaire, currentTiers.Id);
                businessResult.Merge(resultsauvegarderCommentaire);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                CommentaireModifie = false;
            }

            // Invalidates the cached representative list after every successful save path.
            this.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).RepresentantUIService.InvaliderListe();

            return businessResult;
        }

        /// <summary>
        /// Handler appelé à la fin de la sauvegarde
        /// </summary>
        protected override void ManagerAfterSaveExecuted(Object sender, ExecutedEventArgs e)
        {
            // The base handler runs first; each flag is then consumed once and reset, so it
            // affects only the save that set it.
            base.ManagerAfterSaveExecuted(sender, e);

            if (_renduInutilisableParCode)
            {
                // The save worked on a copy, so Inutilisable is set on the screen item here.
                CurrentItems.CurrentItem.Tiers.SetValueWithoutEdit<RepresentantView, bool?>(RepresentantView.InutilisableProperty, true);

                _renduInutilisableParCode = false;
            }

            if (_renduVisibleParCode)
            {
                // NonVisible is cleared inside an edit; EndEdit runs only if validation passes for
                // the current UI culture, otherwise the edit stays open. The flag is reset in both
                // cases.
                CurrentItems.CurrentItem.Tiers.BeginEdit();
                CurrentItems.CurrentItem.Tiers.NonVisible = false;
                if (CurrentItems.CurrentItem.Validate(CultureInfo.CurrentUICulture))
                {
                    CurrentItems.CurrentItem.EndEdit();
                }

                _renduVisibleParCode = false;
            }
        }

        #endregion

        #region Propriétés UI

        /// <summary>
        /// Bound to the comments tab selection; it is backed by OngletCommentairesAccedeProperty,
        /// registered under this property's name with a default of false.
        /// </summary>
        public bool OngletCommentairesSelectionne
        {
            get { return GetValue(OngletCommentairesAccedeProperty); }
            set { SetValue(OngletCommentairesAccedeProperty, value); }
        }

        public static readonly ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, bool> OngletCommentairesAccedeProperty =
            new ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, bool>("OngletCommentairesSelectionne", false, ViewPropertyOptions.None);

        /// <summary>
        /// Selecting or leaving the tab triggers a load attempt; ChargerCommentaire does nothing
        /// unless the tab is selected and the comment is not yet loaded.
        /// </summary>
        void OngletCommentairesAccedeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<RepresentantUI>, SaisieRepresentantsModule, bool> e)
        {
            this.CheckBusinessResult(ChargerCommentaire(e.EntityView.CurrentItems.CurrentItem));
        }

        void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<RepresentantUIView> e)
        {
            // On every selection change it loads the comment if the tab is selected, recomputes
            // the button visibilities, and then refreshes the copy kept in _representant.
            this.CheckBusinessResult(ChargerCommentaire(e.NewCurrentItem));

            MettreAJourVisibiliteBoutonsAutresRoles();

            // Each level is null-checked, and the copy is skipped until InitialiserCle has
            // supplied a target.
            if (e.NewCurrentItem != null && e.NewCurrentItem.Entity != null && e.NewCurrentItem.Entity.Tiers != null && _representant != null)
            {
                CloneableManager.DeepCopy(e.NewCurrentItem.Entity.Tiers, _representant);
            }
        }

        /// <summary>
        /// Returns an empty result when the item is null, the tab is not selected or the comment is
        /// already loaded. On a load failure it returns before setting CommentaireCharge, so a
        /// later call tries again.
        /// </summary>
        private BusinessResult ChargerCommentaire(RepresentantUIView representantUI)
        {
            BusinessResult bRslt = new BusinessResult();

            if (representantUI != null)
            {
                if (this.OngletCommentairesSelectionne && !representantUI.CommentaireCharge)
                {
                    BusinessResult<String> bRsltCommentaire = ModuleTiersCommun.ChargerCommentaire(representantUI.Tiers.Id);
                    bRslt.Merge(bRsltCommentaire);
                    if (!bRslt.IsSuccess)
                    {
                        return bRslt;
                    }

                    representantUI.SetValueWithoutEdit(RepresentantUIView.CommentaireProperty, bRsltCommentaire.Value);
                    representantUI.CommentaireCharge = true;
                }
            }
            return bRslt;
        }

        /// <summary>
        /// A Collapsed shared setting in CommunTiersModule forces a button collapsed. Otherwise
        /// collaborator, depot and vendeur are shown for natural persons, and fiscal representative
        /// for other denominations. For example, a natural person with every shared setting visible
        /// shows collaborator, depot and vendeur, and hides fiscal representative and transporter.
        /// </summary>
        private void MettreAJourVisibiliteBoutonsAutresRoles()
        {
            // With no current item, as in an empty list, every visibility keeps its previous
            // value.
            if (CurrentItems.CurrentItem != null)
            {
                bool estUnePersonnePhysique = CurrentItems.CurrentItem.Tiers.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE;

                if (CommunTiersModule.VisibiliteCreerEnTantQueCollaborateur == Visibility.Collapsed)
                {
                    VisibiliteCreerEnTantQueCollaborateur = Visibility.Collapsed;
                }
                else
                {
                    VisibiliteCreerEnTantQueCollaborateur = estUnePersonnePhysique ? Visibility.Visible : Visibility.Collapsed;
                }

                if (CommunTiersModule.VisibiliteCreerEnTantQueDepot == Visibility.Collapsed)
                {
                    VisibiliteCreerEnTantQueDepot = Visibility.Collapsed;
                }
                else
                {
                    VisibiliteCreerEnTantQueDepot = estUnePersonnePhysique ? Visibility.Visible : Visibility.Collapsed;
                }

                if (CommunTiersModule.VisibiliteCreerEnTantQueRepresentantFiscal == Visibility.Collapsed)
                {
                    VisibiliteCreerEnTantQueRepresentantFiscal = Visibility.Collapsed;
                }
                else
                {
                    VisibiliteCreerEnTantQueRepresentantFiscal = estUnePersonnePhysique ? Visibility.Collapsed : Visibility.Visible;
                }

                // The transporter button has no shared gate; it depends on the denomination alone.
                VisibiliteCreerEnTantQueTransporteur = estUnePersonnePhysique ? Visibility.Collapsed : Visibility.Visible;

                this.MettrAJourVisibiliteVendeur(estUnePersonnePhysique);
            }
        }

        /// <summary>
        /// Applies the same shared-gate pattern to the vendeur button.
        /// </summary>
        private void MettrAJourVisibiliteVendeur(bool estUnePersonnePhysique)
        {
            if (CommunTiersModule.VisibiliteCreerEnTantQueVendeur == Visibility.Collapsed)
            {
                VisibiliteCreerEnTantQueVendeur = Visibility.Collapsed;
                return;
            }

            VisibiliteCreerEnTantQueVendeur = estUnePersonnePhysique ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Visibilité du bouton "Créer en tant que collaborateur"
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueCollaborateur
        {
            get { return GetValue(VisibiliteCreerEnTantQueCollaborateurProperty); }
            set { SetValue(VisibiliteCreerEnTantQueCollaborateurProperty, value); }
        }

        /// <summary>
        /// Visibilité du bouton "Créer en tant que dépôt"
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueDepot
        {
            get { return GetValue(VisibiliteCreerEnTantQueDepotProperty); }
            set { SetValue(VisibiliteCreerEnTantQueDepotProperty, value); }
        }

        /// <summary>
        /// Visibilité du bouton "Créer en tant que représentant fiscal"
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueRepresentantFiscal
        {
            get { return GetValue(VisibiliteCreerEnTantQueRepresentantFiscalProperty); }
            set { SetValue(VisibiliteCreerEnTantQueRepresentantFiscalProperty, value); }
        }

        /// <summary>
        /// Visibilité du bouton "Créer en tant que transporteur"
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueTransporteur
        {
            get { return GetValue(VisibiliteCreerEnTantQueTransporteurProperty); }
            set { SetValue(VisibiliteCreerEnTantQueTransporteurProperty, value); }
        }

        /// <summary>
        /// Visibilité du bouton "Créer en tant que vendeur"
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueVendeur
        {
            get { return GetValue(VisibiliteCreerEnTantQueVendeurProperty); }
            set { SetValue(VisibiliteCreerEnTantQueVendeurProperty, value); }
        }

        /// <summary>
        /// All five button visibilities default to Collapsed until
        /// MettreAJourVisibiliteBoutonsAutresRoles runs with a current item.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility> VisibiliteCreerEnTantQueCollaborateurProperty =
            new ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility>("VisibiliteCreerEnTantQueCollaborateur", Visibility.Collapsed);

        public static readonly ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility> VisibiliteCreerEnTantQueDepotProperty =
            new ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility>("VisibiliteCreerEnTantQueDepot", Visibility.Collapsed);

        public static readonly ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility> VisibiliteCreerEnTantQueRepresentantFiscalProperty =
            new ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility>("VisibiliteCreerEnTantQueRepresentantFiscal", Visibility.Collapsed);

        public static readonly ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility> VisibiliteCreerEnTantQueTransporteurProperty =
            new ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility>("VisibiliteCreerEnTantQueTransporteur", Visibility.Collapsed);

        public static readonly ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility> VisibiliteCreerEnTantQueVendeurProperty =
            new ViewBase<ListOfEntities<RepresentantUI>>.ViewValueProperty<SaisieRepresentantsModule, Visibility>("VisibiliteCreerEnTantQueVendeur", Visibility.Collapsed);

        #endregion

        #region Overrides de bases commune

        /// <summary>
        /// These overrides supply the representative creation, modification and deletion feature
        /// identifiers.
        /// </summary>
        public override string CodeFonctionnaliteCreation => IdentifiantsFonctionnalites.Representant.RepresentantCreation;

        public override string CodeFonctionnaliteModification => IdentifiantsFonctionnalites.Representant.RepresentantModification;

        public override string CodeFonctionnaliteSuppression => IdentifiantsFonctionnalites.Representant.RepresentantSuppression;

        /// <summary>
        /// Comments are stored in table RepresentantCommentaire of schema GCGestCom, with key
        /// column RepresentantId and text column Contenu.
        /// </summary>
        public override CommentaireContexteUI InitialiserCommentaireContexte()
        {
            return new CommentaireContexteUI()
            {
                NomChampCle = "RepresentantId",
                NomChampCommentaire = "Contenu",
                NomTable = "RepresentantCommentaire",
                SchemaBDD = "GCGestCom",
            };
        }

        /// <summary>
        /// A natural person takes its coordinates from PersonnePhysique; any other denomination
        /// takes them from Entreprise. A current item is required.
        /// </summary>
        public override CoordonneesView ObtenirCoordonneesView()
        {
            if (this.CurrentItems.CurrentItem.Tiers.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE)
            {
                return this.CurrentItems.CurrentItem.Tiers.PersonnePhysique.Coordonnees;
            }
            else
            {
                return this.CurrentItems.CurrentItem.Tiers.Entreprise.Coordonnees;
            }
        }

        public override ListView<EmailView> ObtenirEmailsViews()
        {
            return this.CurrentItems.CurrentItem.Tiers.Emails;
        }

        /// <summary>
        /// The web site is chosen with the same denomination rule as ObtenirCoordonneesView.
        /// </summary>
        public override string ObtenirSiteWeb()
        {
            if (this.CurrentItems.CurrentItem.Tiers.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE)
            {
                return this.CurrentItems.CurrentItem.Tiers.PersonnePhysique.Coordonnees.SiteWeb;
            }
            else
            {
                return this.CurrentItems.CurrentItem.Tiers.Entreprise.Coordonnees.SiteWeb;
            }
        }

        public override ListView<TelephoneView> ObtenirTelephoneViews()
        {
            return this.CurrentItems.CurrentItem.Tiers.Telephones;
        }

        /// <summary>
        /// Window state is recorded under the representative search window identifier.
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                return new EtatFenetre()
                {
                    FenetreId = CommonCst.Fenetre.RechercheRepresentant,
                };
            }
        }

        public override TypeDenomination ObtenirTypeDenominationTiersCourant()
        {
            return this.CurrentItems.CurrentItem.Tiers.TypeDenomination;
        }

        /// <summary>
        /// This module always reports the representative tiers type, whatever the current item is.
        /// </summary>
        public override TypeTiersEnum ObtenirTypeTiers()
        {
            return TypeTiersEnum.REPRESENTANT;
        }

        #endregion
    }
}
