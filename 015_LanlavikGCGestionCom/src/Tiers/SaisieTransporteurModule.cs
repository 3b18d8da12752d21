/*
 * Drives the carrier entry screen. When navigation changes, it loads a carrier and its comment. It
 * saves or deletes the carrier through the carrier service and an interop proxy, then updates the
 * navigation list and invalidates the cached carrier lists. A menu tree sets TransporteurSection,
 * and when the shipping-cost property becomes visible in one of the two tariff sections, shipping
 * costs are loaded into dynamic tariff-zone columns. Contact, phone, email and comment changes go
 * to a shared CommunTiersModule, which also stores the comment on save when it is flagged as
 * modified. The constructor wires every handler before calling Manager.Add, so the screen opens on
 * a new entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General.ComptaMat;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.WorkFlow;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Externes;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>Module de saisie des transporteurs
    /// </summary>
    public class SaisieTransporteurModule : UIItemModuleGC<TransporteurUI, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView, Transporteur, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView, ListeTransporteursNavigationModule>, ICommunTiersModule
    {
        #region Fields
        /// <summary>
        /// View-level value behind TransporteurSection. It holds the section currently chosen in
        /// the menu tree, and ChargerFraisDePort reads it to decide whether to load.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<TransporteurUI>>.ViewValueProperty<SaisieTransporteurModule, TransporteurSectionEnum> TransporteurSectionProperty = new ViewBase<ItemOfEntity<TransporteurUI>>.ViewValueProperty<SaisieTransporteurModule, TransporteurSectionEnum>("TransporteurSection");
        /// <summary>
        /// Print command. Its static handler saves pending edits first when the view is recordable,
        /// and prints only if that save succeeds.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<TransporteurUI>>.ViewCommandProperty<SaisieTransporteurModule> ImprimerCommandProperty = new ViewBase<ItemOfEntity<TransporteurUI>>.ViewCommandProperty<SaisieTransporteurModule>("ImprimerCommand", ImprimerCommandProperty_Execute);
        /// <summary>
        /// Carrier handed over by InitialiserCle. It stays null until then, and while it is null
        /// the DeepCopy steps after save and navigation are skipped.
        /// </summary>
        private Transporteur _transporteur;
        /// <summary>
        /// Shared helper for behaviour common to all tiers: phones, emails, title sync, and loading
        /// and saving comments with the CommentaireModifie flag.
        /// </summary>
        private CommunTiersModule _moduleTiersCommun;
        /// <summary>
        /// Holds the tariff-zone columns. ChargerFraisDePort empties it and then refills it with
        /// one column per zone.
        /// </summary>
        private ColonnesDynamiquesZonesTarifairesManager _colonnesDynamiquesManager; 
        /// <summary>
        /// Section menu. Its Initialize event builds the items and its SelectionChanged event sets
        /// TransporteurSection.
        /// </summary>
        private MenuTreeViewModule _menuTreeViewModule;
        #endregion

        #region Constructor
        /// <summary>Initializes a new instance of the TransporteurModule class.
        /// </summary>
        public SaisieTransporteurModule()
            : base(false)
        {
            // The menu and the common module are created before any handler can run, because the
            // handlers below use both.
            _menuTreeViewModule = new MenuTreeViewModule();

            // The common module receives this instance so it can call back through the
            // ICommunTiersModule accessors such as ObtenirCoordonneesView.
            _moduleTiersCommun = new CommunTiersModule(this);

            _menuTreeViewModule.Initialize += _menuTreeViewModule_Initialize;
            _menuTreeViewModule.SelectionChanged += _menuTreeViewModule_SelectionChanged;

            // Manager events route navigation, save and delete to this module's service calls.
            this.Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            this.Manager.SaveExecuted += Manager_SaveExecuted;
            this.Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;

            // Pour le message proposant la mise à jour le paradox du titre modifié:
            // quand vient de modifier le email courant:
            (CoordonneesView.TelephoneFixeProperty).Changed += this.TelephoneFixeProperty_Changed;
            (CoordonneesView.TelephonePortableProperty).Changed += this.TelephonePortableProperty_Changed;
            (CoordonneesView.TelephoneFaxProperty).Changed += this.TelephoneFaxProperty_Changed;
            (CoordonneesView.EmailProperty).Changed += this.EmailProperty_Changed;
            (CoordonneesView.EmailProperty).Changing += this.EmailProperty_Changing;
            (Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView.CommentaireProperty).Changed += CommentaireProperty_Changed;
            (Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView.TransporteurIdPourLookupProperty).Changing += this.TransporteurIdPourLookupProperty_Changing;
            // Runs when a new entry gets its defaults: it selects the Identification section and
            // focuses the name field.
            Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView.TransporteurUIViewInstance.SetDefaultValues += TransporteurUIViewInstance_SetDefaultValues;
            // Sets the filter used whenever the carrier lookup on this view opens.
            TransporteurLookupModule.LookupEvents[Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView.TransporteurIdPourLookupProperty].Initialize += TransporteurLookupModule_Initialize;
            // Shipping costs are not loaded with the carrier. They are loaded when their property
            // first becomes visible.
            Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView.FraisPortUIProperty.LoadingValueOnVisible += FraisPortUIProperty_LoadingValueOnVisible;

            // The field is typed as the base ColonnesDynamiquesZonesTarifairesManager but holds
            // the carrier-specific subclass.
            _colonnesDynamiquesManager = new SaisieTransporteurColonnesDynamiqueManager();

            // Subscribes to the title-cache invalidation notifier so that title changes trigger
            // SynchroniserTitreVersParadox.
            this.InstanceFor<UINotifier<CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierEventArgs>>
                (CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierDescription).Notified += ModificationTitreCFGIP_Notified;

            // Called last so that the new entry's SetDefaultValues handler is already attached
            // when it fires.
            Manager.Add();
        } 
        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Initialise les valeurs de la clé du transporteur pour le mécanisme de fallBack
        /// </summary>
        /// <param name="transporteur"> le transporteur pour lequel on souhaite récuperer & dupliquer les valeurs de clé principale</param>
        internal void InitialiserCle(Transporteur transporteur)
        {
            // Keeps a reference only. No copy is made here, so later DeepCopy calls involve the
            // object the caller passed in.
            _transporteur = transporteur;
        }

        /// <summary>
        /// Sélectionne la première section et met le focus sur la dénomination
        /// </summary>
        private void TransporteurUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TransporteurUI, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView> e)
        {
            // The menu item Id was built from GetDataValue in CreerMenuTreeViewItemUI, so the same
            // conversion is used here to find the item.
            MenuTreeViewModule.SelectionnerElementParId(TransporteurSectionEnum.Identification.GetDataValue());
            // Does nothing until SaisieTransporteur has been assigned.
            MettreFocusSurDenomination();
        }

        /// <summary>
        /// Charge les frais de port lorsque la propriété devient visible
        /// </summary>
        private void FraisPortUIProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView> e)
        {
            // The wait cursor is shown before the possibly slow service call in
            // ChargerFraisDePort.
            Wait.ShowWaitStatus();
            ChargerFraisDePort(e.ParentView);
        }

        /// <summary>
        /// Charge les informations relatives au frais de port du transporteur dans UI
        /// </summary>
        public void ChargerFraisDePort(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView transporteurUIview)
        {
            // Throws on a null view before any section check is made.
            Requires.NotNull(transporteurUIview, "transporteurUIview");

            // Only the FraisDePort and TarifsClientPointDeRetrait sections, the two children of
            // TarifsGeographique in the menu, show shipping costs. In any other section this
            // method does nothing.
            if (TransporteurSection == TransporteurSectionEnum.FraisDePort ||
                TransporteurSection == TransporteurSectionEnum.TarifsClientPointDeRetrait)
            {
                // Loads only once per item: if FraisPortUI and its FraisPortTransporteur are
                // already set, existing edits are kept.
                if (transporteurUIview.FraisPortUI == null || transporteurUIview.FraisPortUI.FraisPortTransporteur == null)
                {
                    // An entry with an empty code is skipped, so nothing is requested for it.
                    if (!string.IsNullOrEmpty(transporteurUIview.Tiers.Code))
                    {
                        // Old columns are cleared before the service call, so a failed load leaves
                        // the zone columns empty.
                        ColonnesDynamiquesManager.Vider();

                        // Checked through CheckBusinessResult below. On failure nothing is
                        // assigned and FraisPortUI stays as it was.
                        BusinessResult resultat;
                        // The id comes from Entity.CurrentItem rather than from the
                        // transporteurUIview argument. The flags combine Basique and FraisPort so
                        // that the shipping-cost part is included.
                        TransporteurExpedition transporteurExp = transporteurUIview.Module.InstanceFor<TransporteurExpeditionUIService>(TransporteurExpeditionUIService.DefaultDescription).ChargerTransporteurExpeditionParIdSuivantInfos(Entity.CurrentItem.Tiers.Id,
                            TiersCst.TransporteurChargementEnum.Basique | TiersCst.TransporteurChargementEnum.FraisPort, out resultat);

                        // Requires a successful result, a returned carrier and a non-null
                        // FraisPort. If any of these is missing, the view is left untouched.
                        if (CheckBusinessResult(resultat) && transporteurExp != null && transporteurExp.FraisPort != null)
                        {
                            // Mappage de FraisPortTransporteur en UI FraisPortTransporteurUI via le transformateur
                            FraisPortTransporteurUI fraisPortTransporteurUI = FraisPortTransporteurUITransformation.FraisPortTransporteurVersFraisPortTransporteurUI(transporteurExp.FraisPort);

                            // Mise à jour des zones dynamiques à partir de l'UI
                            if (fraisPortTransporteurUI.TrancheQuantiteTarifTransporteurUI.Any())
                            {
                                // Each zone's list index becomes its column position. For example,
                                // three zones become columns 0, 1 and 2 in list order.
                                for (int i = 0; i < fraisPortTransporteurUI.ListeZonesTarifaires.Count; i++)
                                {
                                    ColonnesDynamiquesManager.AjouterZoneTarifaire(i, fraisPortTransporteurUI.ListeZonesTarifaires[i]);
                                }
                            }
                            else
                            {
                                // Si pas de tranches, il faut au moins creer pour avoir une ligne par défaut dans le tableau
                                transporteurUIview.Entity.FraisPortUI = new FraisPortTransporteurUI();
                                // Applies FraisPortTransporteurUIRules.Initialiser to the freshly
                                // created FraisPortUI.
                                FraisPortTransporteurUIRules.Initialiser(transporteurUIview.Entity.FraisPortUI);
                            }

                            // Assigns the transformed shipping costs to the view's entity.
                            transporteurUIview.Entity.FraisPortUI = fraisPortTransporteurUI;
                        }
                    }
                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Initialise les paramètres du lookup transporteur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TransporteurLookupModule_Initialize(object sender, InitializeLookupModuleEventArgs<TransporteurLookupFilter> e)
        {
            // The lookup hides carriers marked as unusable or not visible.
            e.Params.AfficherTiersInutilisables = false;
            e.Params.AfficherTiersNonVisibles = false;
            // Tells the lookup that it was opened from the carrier's own entry screen.
            e.Params.LookupLanceeDepuisSaisiePropresTiers = true;
        }

        /// <summary>
        /// Evènement surchargé pour gérer la sélectionnabilité du transporteur
        /// </summary>
        void TransporteurIdPourLookupProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TransporteurUI, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView, Guid> e)
        {
            // Tries to move the navigation list to the chosen id. If that fails, the screen
            // switches to a new empty entry.
            if (!Manager.ListeNavigation.AllerSurTransporteur(e.ProposedValue))
            {
                // Adding resets the screen through the same path as at startup, including section
                // selection and focus.
                Manager.Add();
            }
        }

        /// <summary>
        /// Evénement sur la notification de modification du titre
        /// </summary>
        void ModificationTitreCFGIP_Notified(object sender, CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierEventArgs e)
        {
            // On demande systématiquement la mise à jour du Titre du tiers nouvellement créé.
            CommunTiersModule.SynchroniserTitreVersParadox();
        }
 
        /// <summary>
        /// Runs after the manager's own save. It persists the carrier through the service, then the
        /// comment, then interop, and finally updates navigation.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // When the base save failed, none of the steps below run and e.Success stays false.
            if (e.Success)
            {
                BusinessResult<string> resultat;

                // The entity's Tiers object is what gets sent to the service, not the view.
                Transporteur transporteur = CurrentEntity.Tiers;

                // A non-empty Value in the result is taken as the carrier's code when it is added
                // to the list.
                resultat = ServiceProviderHelper<ITransporteurService>.Instance.SauverTransporteur(transporteur, false);

                if (CheckBusinessResult(resultat))
                {
                    // The comment is written only when CommentaireProperty_Changed has set the
                    // flag since the last save.
                    if (_moduleTiersCommun.CommentaireModifie)
                    {
                        // The merge keeps any comment failure in resultat, so it counts toward the
                        // final outcome.
                        resultat.Merge(_moduleTiersCommun.SauverCommentaire(this.CurrentItem.Commentaire, transporteur.Id));

                        if (!CheckBusinessResult(resultat))
                        {
                            // Returning here skips the interop save, the list invalidation, the
                            // refresh and the final assignment of e.Success.
                            return;
                        }

                        // The flag is cleared only after a successful write, so a failed comment
                        // save is retried on the next save.
                        _moduleTiersCommun.CommentaireModifie = false; 
                    }

                    // Interop is told only after both the carrier and its comment have been saved.
                    TiersInteropServiceProxy.Instance.SauverTransporteur(transporteur.Id);

                    // If the saved carrier is the one selected in the list, it is an existing
                    // entry and its list element is replaced. Otherwise it is treated as new.
                    if (Manager.EntiteSelectionnee != null && GuidHelper.IsEqual(Manager.EntiteSelectionnee.Id, transporteur.Id))
                    {
                        // The list receives a deep copy of the selected entity, not the selected
                        // entity object itself.
                        Transporteur entiteSelectionee = Manager.EntiteSelectionnee.DeepCopy();

                        Manager.ModifierElement(entiteSelectionee);
                    }
                    else
                    {
                        // An empty Value leaves the code that was already on the entity unchanged.
                        if (!string.IsNullOrEmpty(resultat.Value))
                        {
                            transporteur.Code = resultat.Value;
                            // Writes the code to the view with SetValueWithoutEdit so it shows on
                            // screen.
                            this.CurrentItem.Tiers.SetValueWithoutEdit(Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView.CodeProperty, resultat.Value);
                        }

                        // Adds the carrier to the list so that later navigation finds it.
                        Manager.AjouterElement(transporteur);
                    }
                }

                // Both cached carrier lists are invalidated whenever the base save succeeded, even
                // if the service save failed.
                InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).InvaliderListe();
                InstanceFor<TransporteurGCUIService>(TransporteurGCUIService.DefaultDescription).InvaliderListe();

                // Synchronise l'instance modifiée pour la conserver à jour, du coup le raffraichissement ensuite ne devrait pas recharger les infos de la base de données
                if (this.CurrentItem.IsAdded)
                {
                    // Only newly added items are refreshed from the in-memory entity.
                    this.CurrentItem.Refresh();
                }
                if (CurrentEntity.Tiers != null && _transporteur != null)
                {
                    // Only runs once InitialiserCle has supplied a carrier.
                    CurrentEntity.Tiers.DeepCopy(_transporteur);
                }
                // Reports the service outcome back to the manager, so a failed service save marks
                // the whole save as failed.
                e.Success = resultat.IsSuccess;
            }
        }

        /// <summary>
        /// Loads the carrier for the navigated list entry and builds a fresh TransporteurUI around
        /// it.
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<Transporteur, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurView> e)
        {
            BusinessResult<Transporteur> resultat;
            TransporteurUI transporteurUI;

            // Only basic information is loaded here. Shipping costs arrive later through
            // ChargerFraisDePort.
            resultat = ServiceProviderHelper<ITransporteurService>.Instance.ChargerTransporteurParId(InfosAChargerTransporteurEnum.Basique, e.Entity.Id);

            if (CheckBusinessResult(resultat))
            {
                // A new TransporteurUI is built, so FraisPortUI starts null and the shipping-cost
                // load runs again for this carrier.
                transporteurUI = new TransporteurUI
                {
                    Tiers = resultat.Value
                };

                // The comment is loaded by the new carrier's id through the common module.
                BusinessResult<string> resultatCommentaire = _moduleTiersCommun.ChargerCommentaire(transporteurUI.Tiers.Id);
                // Merged so that a comment failure also blocks the switch below.
                resultat.Merge(resultatCommentaire);

                if (CheckBusinessResult(resultat))
                {
                    transporteurUI.Commentaire = resultatCommentaire.Value;
                    // The current entity changes only if both the carrier and its comment loaded.
                    // Otherwise the screen keeps the previous entity.
                    CurrentEntity = transporteurUI;
                }
            }

            // Réinitialiser en même temps ses valeurs
            if (CurrentEntity.Tiers != null && _transporteur != null)
            {
                // Runs whether or not loading succeeded, on whatever entity is current at that
                // point.
                CurrentEntity.Tiers.DeepCopy(_transporteur);
            }
        }

        /// <summary>
        /// Deletes the current carrier only when interop allows it. It then updates interop, the
        /// navigation list, the caches and visibility.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // Starts with an empty result, so every later merge adds to one shared outcome.
            BusinessResult resultat = new BusinessResult();
            // The permission check is made by code, not by id.
            BusinessResult<bool> suppressionAutorisee = TiersInteropServiceProxy.Instance.EstSuppressionTransporteurAutorise(Entity.CurrentItem.Tiers.Code);
            resultat.Merge(suppressionAutorisee);

            string skipAlert;
            // Both a successful call and a true value are needed. A refusal skips deletion but
            // still reaches the message step below.
            if (CheckBusinessResult(resultat) && suppressionAutorisee.Value)
            {
                // Determiner s'il n'y pas d'autres liaions (commande, facture , ect) avec d'autres rôles
                var possedeAutresRoles = GestionRolesTiersRules.PossedeAutreRole(Entity.CurrentItem.Tiers);
                // The other-roles flag is passed along so the service knows whether this tiers
                // also has other roles.
                BusinessResult resultatSuppression = ServiceProviderHelper<ITransporteurService>.Instance.SupprimerTransporteurParId(Entity.CurrentItem.Tiers.Id, possedeAutresRoles);
                resultat.Merge(resultatSuppression);

                if (CheckBusinessResult(resultat))
                {
                    // Called before SupprimerElementCourant, while Entity.CurrentItem still holds
                    // the deleted carrier and its code.
                    TiersInteropServiceProxy.Instance.SupprimerTransporteurParCode(Entity.CurrentItem.Tiers.Code);

                    // Removes the entry from the navigation list after both deletions.
                    Manager.SupprimerElementCourant();

                    InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).InvaliderListe();
                    InstanceFor<TransporteurGCUIService>(TransporteurGCUIService.DefaultDescription).InvaliderListe();
                    // Other screens are notified that carrier visibility has changed.
                    VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.Transporteur);
                }
            }

            // Affiche un message spécifique si une erreur est définie
            skipAlert = TransporteurRules.ObtenirErreursSuppression(resultat);
            // Deletion errors are always inspected, whether or not the deletion ran.
            if (!String.IsNullOrWhiteSpace(skipAlert))
            {
                // The specific errors are removed from the result so that only the dialog below
                // shows them.
                TransporteurRules.SupprimerErreursSuppression(resultat);
                DialogBox.ShowMessage(skipAlert, MessageBoxButton.OK);
            }
        }

        #region methodes ICommunTiersModule

        /// <summary>
        /// Permet de recuperer le module des informations communes aux tiers
        /// </summary>
        public CommunTiersModule ModuleTiersCommun
        {
            // Reached by the interface's callers.
            get
            {
                return _moduleTiersCommun;
            }
            set
            {
                // Replacing the module drops the instance built in the constructor, including its
                // CommentaireModifie state.
                _moduleTiersCommun = value;
            }
        }

        /// <summary>
        /// Any edit to the comment marks it to be saved on the next successful save.
        /// </summary>
        void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TransporteurUI, Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur.TransporteurUIView, string> e)
        {
            _moduleTiersCommun.CommentaireModifie = true;
        }

        /// <summary>
        /// Gives the common module the storage names it uses to read and write this carrier's
        /// comment.
        /// </summary>
        public CommentaireContexteUI InitialiserCommentaireContexte()
        {
            return new CommentaireContexteUI()
            {
                NomChampCle = "TransporteurId",
                NomChampCommentaire = "Contenu",
                NomTable = "TransporteurCommentaire",
                SchemaBDD = "GCGestCom",
            };
        }

        void TelephoneFixeProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView, string> e)
        {
            // Each phone handler forwards the edit with its own TypeTelephoneEnum value, so shared
            // phone logic knows which number changed.
            _moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Fixe, e);
        }

        void TelephonePortableProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView, string> e)
        {
            _moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Portable, e);
        }

        void TelephoneFaxProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView, string> e)
        {
            // The fax field maps to TypeTelephoneEnum.TelephoneFax.
            _moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.TelephoneFax, e);
        }

        void EmailProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Coordonnees, CoordonneesView, string> e)
        {
            // Checked while the change is proposed, before it is applied, by the static
            // ControlerEmail.
            CommunTiersModule.ControlerEmail(e);
        }

        void EmailProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView, string> e)
        {
            // Runs after the email change has been applied.
            _moduleTiersCommun.EmailChanged(e);
        }

        public CoordonneesView ObtenirCoordonneesView()
        {
            // Returns view-level coordinates from CurrentItem, not the raw entity.
            return this.CurrentItem.Tiers.Entreprise.Coordonnees;
        }

        public ListView<TelephoneView> ObtenirTelephoneViews()
        {
            // Returns the phones as a ListView, while ObtenirTelephones gives the entity list.
            return this.CurrentItem.Tiers.Telephones;
        }

        public List<Telephone> ObtenirTelephones()
        {
            // Returns the entity's own phone list from Entity.CurrentItem.
            return this.Entity.CurrentItem.Tiers.Telephones;
        }

        public ListView<EmailView> ObtenirEmailsViews()
        {
            // Returns the email views, the view counterpart of ObtenirEmails.
            return this.CurrentItem.Tiers.Emails;
        }

        public List<Email> ObtenirEmails()
        {
            // Returns the entity's own email list.
            return this.Entity.CurrentItem.Tiers.Emails;
        }

        public String ObtenirSiteWeb()
        {
            // Reads the website from the current view's coordinates.
            return this.CurrentItem.Tiers.Entreprise.Coordonnees.SiteWeb;
        }

        #endregion

        #endregion

        #region Protected Methods
        /// <summary>
        /// Builds the section menu in display order. TarifsGeographique is created as a parent with
        /// no content of its own, holding FraisDePort and TarifsClientPointDeRetrait.
        /// </summary>
        private void _menuTreeViewModule_Initialize(object sender, ListeMenuTreeViewItemUIEventArgs e)
        {
            e.Items.Add(CreerMenuTreeViewItemUI(TransporteurSectionEnum.Identification));
            e.Items.Add(CreerMenuTreeViewItemUI(TransporteurSectionEnum.Synthese));
            // Created with estParentSansContenu set to true.
            MenuTreeViewItemUI menu = CreerMenuTreeViewItemUI(TransporteurSectionEnum.TarifsGeographique, true);
            menu.SousElements.Add(CreerMenuTreeViewItemUI(TransporteurSectionEnum.FraisDePort));
            menu.SousElements.Add(CreerMenuTreeViewItemUI(TransporteurSectionEnum.TarifsClientPointDeRetrait));
            e.Items.Add(menu);
            // Commentaire comes last, after the tariff group.
            e.Items.Add(CreerMenuTreeViewItemUI(TransporteurSectionEnum.Commentaire));
        }

        /// <summary>
        /// Sets the section for the chosen menu item.
        /// </summary>
        private void _menuTreeViewModule_SelectionChanged(object sender, MenuTreeViewItemUIEventArgs e)
        {
            // Affiche le sablier pour l'attente de chargement
            Wait.ShowWaitStatus();

            // Converts the item Id back to the enum. This works because every item Id comes from
            // GetDataValue on a section.
            this.TransporteurSection = e.Item.Id.GetValueOfEnum<TransporteurSectionEnum>();
        }

        // Méthodes ICommunTiersModule

        /// <summary>
        /// Permet d'obtenir le module commun de menu pour les tiers
        /// </summary>
        public MenuTreeViewModule MenuTreeViewModule
        {
            get
            {
                return _menuTreeViewModule;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Picks an icon resource for the section and builds the menu item.
        /// </summary>
        protected virtual MenuTreeViewItemUI CreerMenuTreeViewItemUI(TransporteurSectionEnum section, bool estParentSansContenu)
        {
            // Default icon for any section not handled by the switch.
            string idResource = "IconeTransporteur";
            switch (section)
            {
                case TransporteurSectionEnum.Identification:
                    idResource = "IconeTransporteur";
                    break;
                case TransporteurSectionEnum.Synthese:
                    idResource = "IconeSuivBilanFactureVente";
                    break;
                case TransporteurSectionEnum.TarifsGeographique:
                // The tariff group parent and the pickup-point tariffs share one icon.
                case TransporteurSectionEnum.TarifsClientPointDeRetrait:
                    idResource = "IconeTarifTransporteur";
                    break;
                case TransporteurSectionEnum.FraisDePort:
                    idResource = "IconeTarifZoneGeographique";
                    break;
                case TransporteurSectionEnum.Commentaire:
                    idResource = "IconeBlocNotes";
                    break;
            }
            // Every item is created with EstVisible set to Accessible.
            return new MenuTreeViewItemUI()
            {
                IconeResourceId = idResource,
                Id = section.GetDataValue(),
                LibelleResourceString = section.GetResourceString(),
                EstVisible = RightType.Accessible,
                EstParentSansContenu = estParentSansContenu
            };
        }

        /// <summary>
        /// Overload for ordinary items that have content.
        /// </summary>
        protected virtual MenuTreeViewItemUI CreerMenuTreeViewItemUI(TransporteurSectionEnum section)
        {
            return this.CreerMenuTreeViewItemUI(section, false);
        }

        #endregion

        #endregion

        #region Properties

        #region Public Properties

        /// <summary>
        /// Backed by the view value property, not a field, so the change goes through the view
        /// framework.
        /// </summary>
        public TransporteurSectionEnum TransporteurSection
        {
            get
            {
                return this.GetValue(SaisieTransporteurModule.TransporteurSectionProperty);
            }
            set
            {
                this.SetValue(SaisieTransporteurModule.TransporteurSectionProperty, value);
            }
        }

        //Méthodes ICommunTiersModule
        /// <summary>
        /// Permet d'obtenir le code fonctionnalité à utiliser pour la création d'un client.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            // Rights code checked when creating a carrier.
            get { return IdentifiantsFonctionnalites.General.TransporteurCreation; }
        }

        /// <summary>
        /// Permet d'obtenir le code fonctionnalité à utiliser pour la modification d'un client.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            // Rights code checked when modifying a carrier.
            get { return IdentifiantsFonctionnalites.General.TransporteurModification; }
        }

        /// <summary>
        /// Permet d'obtenir le code fonctionnalité à utiliser pour la suppression d'un client.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            // Rights code checked when deleting a carrier.
            get { return IdentifiantsFonctionnalites.General.TransporteurSupression; }
        }

        /// <summary>
        /// Permet d'obtenir le code fonctionnalité à utiliser pour la consultation d'un client.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            // Rights code checked when viewing a carrier.
            get { return IdentifiantsFonctionnalites.General.TransporteurConsultation; }
        }
        /// <summary>
        /// Acceder au manager des colonnes dynamique
        /// </summary>
        public ColonnesDynamiquesZonesTarifairesManager ColonnesDynamiquesManager
        {
            // Returns the instance created in the constructor.
            get { return _colonnesDynamiquesManager; }  
        }

        /// <summary>
        /// Gets the ImprimerCommand property.
        /// </summary>
        public ViewCommand ImprimerCommand { get { return this.GetValue(ImprimerCommandProperty); } }

        /// <summary>
        /// A view that is not recordable prints immediately. Otherwise SaveExecutedDefault runs
        /// first, and printing happens only if it returns true.
        /// </summary>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTransporteurModule> e)
        {
            if (!e.EntityView.IsRecordable || e.EntityView.Manager.SaveExecutedDefault(e.EntityView.UpdatingEntity))
            {
                // Prints the carrier list through interop, not just the current carrier.
                TiersInteropServiceProxy.Instance.ImprimerListeTransporteurs();
            }
        }
        /// <summary>
        /// Saisie Transporteur
        /// </summary>
        public ISaisieTransporteur SaisieTransporteur { get; set; }

        /// <summary>
        /// Méthode qui met le focus sur la dénomination
        /// </summary>
        private void MettreFocusSurDenomination()
        {
            // A null SaisieTransporteur makes the focus request a no-op.
            if (this.SaisieTransporteur != null)
            {
                this.SaisieTransporteur.MettreFocusSurDenomination();
            }
        }
        #region methodes ICommunTiersModule

        /// <summary>
        /// Méthode qui renvoie les infos sur le tiers courant
        /// </summary>
        public InfosTiersGC ObtenirInfosTiersCourant()
        {
            // Builds the tiers information from the entity, not the view.
            return TiersRules.ObtenirInfosTiers(this.Entity.CurrentItem.Tiers);
        }

        /// <summary>
        /// Méthode qui rafraichit la vue courante
        /// </summary>		
        public void RefraichirViewCourante()
        {
            // Refreshes CurrentItem.
            this.CurrentItem.Refresh();
        }

        /// <summary>
        /// Méthode qui renvoie je mode de la vue courante
        /// </summary>
        /// <returns></returns>
        public bool VueEnEdition()
        {
            // Returns the module's IsEditing state.
            return this.IsEditing;
        }

        /// <summary>
        /// Méthode qui renvoie le type de la dénomination du tiers courant
        /// </summary>
        /// <returns></returns>
        public TypeDenomination ObtenirTypeDenominationTiersCourant()
        {
            // Reads the company type from the current view's description.
            return this.CurrentItem.Tiers.Entreprise.Description.TypeEntreprise;
        }
        /// <summary>
        /// Always reports the Transporteur tiers type to the shared module.
        /// </summary>
        public TypeTiersEnum ObtenirTypeTiers()
        {
            return TypeTiersEnum.Transporteur;
        }

        #endregion

        #endregion

        #endregion
    }
}
