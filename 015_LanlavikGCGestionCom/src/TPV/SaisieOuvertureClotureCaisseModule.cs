/*
 * Runs the dialog that opens or closes a point-of-sale cash register for one site. It shows one
 * row per company with a cash amount and saves the resulting cash day. Choosing a site reloads the
 * rows through AffectationEntite, which reuses the companies of the site's latest cash day or
 * builds a first, closed day through PremiereCaisse and AjoutSocietes. The OuvertureCloture
 * command opens an application session, runs the central-site and monthly-closure checks, then
 * calls OuvertureCloture. That method validates the selected rows, builds a TPVJourneeCaisse with
 * per-company entries and cash movements, posts accounting on a central site and saves the caisse.
 * EstEnOuverture picks opening or closing mode, and SiteId, Date, the session and the cached
 * journal context are state shared by every step.
 */
namespace Lanlavik.GC.GestionCom.TPV
{
    using System;
    using System.Linq;
    using System.Windows;

    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.Common.Protection;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.Common.Divers;
    using Lanlavik.GC.Common.Droits;
    using Lanlavik.GC.Common.Utilisateurs;
    using Lanlavik.GC.GestionCom.Divers;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Ventes;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Lookup;
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Touch;
    using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
    using IL = Lanlavik.GC.GestionCom.TPV.Lookup;
    using System.Collections.Generic;
    using Lanlavik.GC.GestionCom.TPV.SaisieOuvertureClotureCaisse;

    /// <summary>
    /// Module de saisie de l'ouverture et de la clôture de la Caisse du point de vente.
    /// </summary>
    public class SaisieOuvertureClotureCaisseModule : Lanlavik.GC.Common.UIListModuleGC<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView>
    {
        #region Identifiants de propriétés

        /// <summary>
        /// Contient l'identifiant de la commande d'aide au calcul
        /// </summary>
        public static readonly ViewCommandProperty<SaisieOuvertureClotureCaisseModule> AideAuCalculCommandProperty;

        /// <summary>
        /// Contient l'identifiant de la commande d'ouverture / clôture
        /// </summary>
        public static readonly ViewCommandProperty<SaisieOuvertureClotureCaisseModule> OuvertureClotureCommandProperty;

        /// <summary>
        /// Contient l'identifiant de la commande d'annulation
        /// </summary>
        public static readonly ViewCommandProperty<SaisieOuvertureClotureCaisseModule> AnnulerCommandProperty;

        /// <summary>
        /// Contient l'identifiant du champ Date
        /// </summary>
        public static readonly ViewValueProperty<SaisieOuvertureClotureCaisseModule, DateTime> DateProperty =
            new ViewValueProperty<SaisieOuvertureClotureCaisseModule, DateTime>("Date");

        /// <summary>
        /// Contient l'identifiant du champ Site
        /// </summary>
        public static readonly ViewValueProperty<SaisieOuvertureClotureCaisseModule, Guid> SiteIdProperty =
            new ViewValueProperty<SaisieOuvertureClotureCaisseModule, Guid>("SiteId");

        /// <summary>
        /// Contient l'identifiant du champ EstOuverte
        /// </summary>
        public static readonly ViewValueProperty<SaisieOuvertureClotureCaisseModule, bool> EstEnOuvertureProperty =
            new ViewValueProperty<SaisieOuvertureClotureCaisseModule, bool>("EstEnOuverture", false);

        #endregion

        #region Membres de données

        /// <summary>
        /// Session returned by TPVUIRules.OuvrirSessionTPV when the command runs; FermerSession
        /// closes it only if one was stored.
        /// </summary>
        private ModuleApplicatifSession _session;

        /// <summary>
        /// Built lazily by the ContexteJournal property on first read and then kept, so later
        /// changes to SiteId or the current row do not update it.
        /// </summary>
        private Lanlavik.GC.Common.Divers.ContexteJournal _contexteJournal;

        #endregion Membres de données

        #region Constructeurs

        /// <summary>
        /// Constructeur statique sert à initialiser les entrées liées aux propriétés.
        /// </summary>
        static SaisieOuvertureClotureCaisseModule()
        {
            // The help command has no CanExecute handler, so it is enabled whatever the site
            // selection.
            AideAuCalculCommandProperty = new ViewCommandProperty<SaisieOuvertureClotureCaisseModule>(
                "AideAuCalculCommand",
                AideAuCalculCommandProperty_Execute);
            // Only this command has a CanExecute handler, which enables it once a site is chosen.
            OuvertureClotureCommandProperty = new ViewCommandProperty<SaisieOuvertureClotureCaisseModule>(
                "OuvertureClotureCommand",
                OuvertureClotureCommandProperty_Execute,
                OuvertureClotureCommandProperty_CanExecute,
                CanExecuteTrigger.Default);
            AnnulerCommandProperty = new ViewCommandProperty<SaisieOuvertureClotureCaisseModule>(
                "AnnulerCommand",
                AnnulerCommandProperty_Execute);

            // The handler is static and registered once for the type; it receives the module
            // instance through EntityView.
            SiteIdProperty.Changed += SiteIdProperty_Changed;
        }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public SaisieOuvertureClotureCaisseModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Every load of the list goes through Manager_LoadExecuted, which fills the rows for
            // the chosen site or throws when no site is set.
            Manager.LoadExecuted += Manager_LoadExecuted;
            // Hooks the site lookup opened for SiteId, so its filter follows the current opening
            // or closing mode.
            IL.SiteCaisseTPVLookupModule.LookupEvents[SiteIdProperty].Initialize += SiteCaisseTPVLookup_Initialize;
        }

        #endregion

        #region Méthodes de l'objet

        #region Intialisation

        /// <summary>
        /// Méthode appelé à l'initialisation de l'objet.
        /// </summary>
        public override void OnInitialized()
        {
            // The base initialisation runs first; the working date then gives Date its starting
            // value, which a later site change replaces with DonnerDateCouranteCaisse.
            base.OnInitialized();

            // Starts from the folder's working date; SiteIdProperty_Changed recomputes it once a
            // site is chosen.
            Date = UIContext<InfosDossierUIContext>.DefaultContext.DateTravail;
        }

        /// <summary>
        /// Méthode qui permet de s'assurer que la SiteId du module est initialisé.
        /// </summary>
        internal void InitialiserSiteId()
        {
            // Only a central site that has the network point-of-sale module chooses a site
            // automatically; on other setups SiteId is left as it is.
            if (UIContext<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau && UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {
                // A failed call or a null list leaves SiteId unchanged; CheckBusinessResult
                // reports the failure.
                var businessResult = InstanceFor<SiteUIService>().DonnerListe();
                if (!CheckBusinessResult(businessResult) || businessResult.Value == null)
                {
                    return;
                }

                // When opening, the filter looks for sites whose register is closed, and when
                // closing, for sites whose register is open.
                var filtre = new SiteCaisseOuvertureClotureFiltre()
                             {
                                 EstCaisseOuverte = !EstEnOuverture
                             };

                // The filtering receives the module itself, presumably for reporting; a failure
                // leaves SiteId unchanged.
                var businessResultFiltre = TPVUIRules.FiltrerSiteCaisse(businessResult.Value, filtre, this);
                if (!CheckBusinessResult(businessResultFiltre))
                {
                    return;
                }

                // A site is set only when exactly one matches. With zero or several matches the
                // user must pick one in the lookup.
                if (businessResultFiltre.Value.Count == 1)
                {
                    // Setting SiteId raises SiteIdProperty_Changed, which recomputes Date and
                    // reloads the rows.
                    this.SiteId = businessResultFiltre.Value.FirstOrDefault().Id;
                }
            }
        }

        /// <summary>
        /// Fires for each SiteId change. Date is recomputed before the reload, so AffectationEntite
        /// asks for the amounts with the new site's current cash date.
        /// </summary>
        private static void SiteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<JourneeCaisseSocieteUI>, SaisieOuvertureClotureCaisseModule, Guid> e)
        {
            // Date must be set before the load, because AffectationEntite passes it to
            // DonnerMtCaisse for each company.
            e.EntityView.Date = e.EntityView.DonnerDateCouranteCaisse();
            // Triggers the manager's load, which raises Manager_LoadExecuted for this module.
            e.EntityView.Manager.LoadExecutedDefault(e.EntityView);
        }

        /// <summary>
        /// Fills the site lookup filter each time that lookup opens, using the same rule as
        /// InitialiserSiteId: it looks for closed registers when opening and for open ones when
        /// closing.
        /// </summary>
        private void SiteCaisseTPVLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SiteCaisseOuvertureClotureFiltre> e)
        {
            e.Params.EstCaisseOuverte = !EstEnOuverture;
            // Also restricts the lookup to registers not in use, as
            // ExisteCaisseDisponibleOuvertureCloture does.
            e.Params.EstFiltreSurCaisseNonUtilisee = true;
        }

        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            // A load with no site cannot build rows, so it fails with the site-not-found message
            // instead of showing an empty list.
            if (!GuidHelper.IsNullOrEmpty(SiteId))
            {
                // AffectationEntite replaces the current rows with those of the chosen site.
                AffectationEntite();
            }
            else
            {
                // Throwing stops the load; callers must set SiteId before loading the list.
                throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);
            }
        }

        #endregion

        #region AideAuCalculCommand

        /// <summary>
        /// Obtient la commande qui permet de faire appel à l'aide au calcul.
        /// </summary>
        public ViewCommand AideAuCalculCommand
        {
            // The command object is created by the framework from AideAuCalculCommandProperty and
            // runs AideAuCalculCommandProperty_Execute.
            get { return GetValue<ViewCommand>(AideAuCalculCommandProperty); }
        }

        /// <summary>
        /// Opens the calculation aid as a modal form and copies the amount it returns into the row
        /// whose company Id is the command parameter.
        /// </summary>
        private static void AideAuCalculCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieOuvertureClotureCaisseModule> e)
        {
            decimal montant;

            // The amount is valid only when the form returns Ok; on any other result it is ignored
            // and the row keeps its value.
            var resultat = UIFormProxy<SaisieAideCalculCaisseFormProxy>.Instance.ShowModal(out montant);

            if (resultat == DialogResult.Ok)
            {
                // The view must pass a company Id (a Guid) as the parameter, or the cast throws.
                var id = (Guid)e.Parameter;

                // First throws when no row has that company Id, so the parameter must match a
                // listed row.
                var jcsUI = e.EntityView.CurrentItems.First(item => GuidHelper.IsEqual(item.JourneeCaisseSociete.SocieteId, id));
                // BeginEdit is called before the change so that the row records it as an edit.
                jcsUI.BeginEdit();
                jcsUI.Montant = montant;
            }
        }

        #endregion AideAuCalculCommand

        #region OuvertureClotureCommand

        /// <summary>
        /// Renvoie la commande qui permet d'ouvrir / de clôturer une caisse.
        /// </summary>
        [DependOn("SiteId")]
        public ViewCommand OuvertureClotureCommand
        {
            // The DependOn attribute names SiteId, the same value the CanExecute handler tests.
            get { return GetValue<ViewCommand>(OuvertureClotureCommandProperty); }
        }

        // Fonction permettant de modifier le CanExecute
        private static void OuvertureClotureCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieOuvertureClotureCaisseModule> e)
        {
            // With an empty SiteId, CanExecute is left at its incoming value and is not forced to
            // false here.
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.SiteId))
            {
                e.CanExecute = true;
            }            
        }

        // Fonction permettant de gérer le ouvert / cloturé.
        private static void OuvertureClotureCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieOuvertureClotureCaisseModule> e)
        {
            // Collects the session result and every later check into one result, so that IsSuccess
            // reflects all of them.
            var businessResult = new BusinessResult();
            // Opens an application session for the current user on the chosen site, with the
            // journal context built from SiteId and the current row.
            var businessResultSaisieListeSociete = TPVUIRules.OuvrirSessionTPV(
                ClientContext.Current.AuthenticatedUser.Id, 
                e.EntityView.SiteId, 
                e.EntityView.ContexteJournal, 
                e.EntityView);

            // The session result is merged before any test, so a failure to open it blocks every
            // later step.
            businessResult.Merge(businessResultSaisieListeSociete);

            // The session is kept only when the result succeeded and carries a value, so that
            // FermerSession closes it later.
            if (businessResult.IsSuccess && businessResultSaisieListeSociete.Value != null)
            {
                e.EntityView.Session = businessResultSaisieListeSociete.Value;
            }

            // The violation "module used on site" stops the sequence, and the result is only
            // displayed in the final branch. Any other failure still goes through the checks below
            // and ends in the error path.
            if (!businessResult.HasViolations(BusinessErrorKindsCommon.Protection2013.ErreurModuleUtiliseSurSite))
            {
                // Same condition as InitialiserSiteId: only a central site with the network module
                // compares the requested action with the site's latest cash day.
                if (UIContext<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau && UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                {
                    BusinessResult occultableVerifSiteAutreplocalisation;
                    // Loads the site's latest cash day and merges its own result before the state
                    // is tested.
                    var derniereJourneeCaisse = ServiceProviderHelper<ICaisseService>.Instance.ChargerDerniereJourneeCaisseParSiteId(e.EntityView.SiteId, out occultableVerifSiteAutreplocalisation);
                    businessResult.Merge(occultableVerifSiteAutreplocalisation);

                    // The state test runs only when everything merged so far succeeded, so a
                    // failed load never adds the open or closed errors.
                    if (businessResult.IsSuccess)
                    {
                        // En Ouverture : si une caisse est à l'état ouverte pour le site, on interdit l'ouverture de caisse 
                        if (e.EntityView.EstEnOuverture)
                        {
                            // A null latest day counts as not open here, so opening is allowed for
                            // a site with no history.
                            if (derniereJourneeCaisse != null && derniereJourneeCaisse.EstOuverte)
                            {
                                businessResult.AddError(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.CaisseOuverte, BusinessErrorResGestionCom.OuvertureClotureCaisse.CaisseOuverte);
                            }                            
                        }
                        else // En Cloture : si la dernière caisse est fermée, on affiche l'erreur 
                        {
                            // Closing needs an open latest day; a null day counts as closed and is
                            // refused.
                            if (derniereJourneeCaisse == null || !derniereJourneeCaisse.EstOuverte)
                            {
                                businessResult.AddError(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.CaisseFerme, BusinessErrorResGestionCom.OuvertureClotureCaisse.CaisseFerme);
                            }
                        }   
                    }
                }

                // EstOuverturePossible runs only when the earlier steps succeeded, because it may
                // open the monthly-closure dialog.
                if (businessResult.IsSuccess)
                {
                    // Returns at once when the site's day is already open; otherwise it asks for
                    // the month closures needed before opening.
                    BusinessResult ouverturePossible = e.EntityView.EstOuverturePossible();
                    businessResult.Merge(ouverturePossible);
                }
                
                // Any failure shows the errors, drops the cached list of cash days so the next
                // read reloads them, and closes the form without saving anything.
                if (!businessResult.IsSuccess)
                {
                    // On affiche la raison de l'erreur
                    e.EntityView.CheckBusinessResult(businessResult);
                    
                    // Invalidating the cached list is done before closing, so that later reads see
                    // the site's current state.
                    e.EntityView.InstanceFor<JourneeCaisseUIService>().InvaliderListe();
                    // Puis on ferme la fenêtre sans jamais sauvegarder
                    UIFormProxy<SaisieOuvertureClotureCaisseFormProxy>.Instance.FermerModale();
                    // Returning here skips OuvertureCloture, so nothing is saved for this attempt.
                    return;
                }
                else
                {
                    // On continue l'ouverture ou la clôture
                    e.EntityView.OuvertureCloture();
                    // On success the whole save is delegated to OuvertureCloture, which also
                    // decides whether to close the form.
                    return;
                }
            }
            else // dans le cas où le poste de travail utilisé n'est pas celui local comme site principal.
            {
                // When the module is in use on another site, only the errors are shown; the form
                // stays open and no cleanup runs.
                e.EntityView.CheckBusinessResult(businessResult);
            }
        }

        /// <summary>
        /// Permet gérer l'appel à la lookup qui permet de gérer le ouvert / cloturé.
        /// </summary>
        public void OuvertureCloture()
        {
            // Collects validation and service results for the whole operation; the final decisions
            // below all depend on it.
            BusinessResult businessResult = new BusinessResult();

            // Despite its name, this flag becomes true once at least one row is selected; it
            // drives the "company required" error.
            bool listeSocieteIsNull = false;
            // Stays true unless the ticket counter check fails for a selected company; it stops
            // saving and closes the form.
            bool checkComptageDateMens = true;

            // The first pass only validates selected rows and checks ticket counters; nothing is
            // built or saved yet.
            foreach (JourneeCaisseSocieteUI jcsUI in UpdatingEntity.CurrentItems)
            {
                if (jcsUI.Selectionne)
                {
                    listeSocieteIsNull = true;

                    // A negative counted amount is a major violation, so it prevents the save.
                    if (jcsUI.Montant < 0)
                    {
                        businessResult.Violations.Add(
                            BusinessErrorKindsGestionCom.OuvertureClotureCaisse.MontantPositif,
                            BusinessViolationLevel.Major,
                            BusinessErrorResGestionCom.OuvertureClotureCaisse.MontantPositif);
                    }
                    
                    // A difference between the theoretical and the counted amount needs a cash
                    // movement category as justification. For example, theoretical 100 and counted
                    // 90 with no category adds the error on CategorieMvtEspeceId.
                    if (jcsUI.MontantTheoriqueCaisse != jcsUI.Montant && GuidHelper.IsNullOrEmpty(jcsUI.CategorieMvtEspeceId))
                    {
                        businessResult.AddError(
                            () => jcsUI.CategorieMvtEspeceId,
                            BusinessErrorKindsGestionCom.OuvertureClotureCaisse.JustificationObligatoire,
                            BusinessErrorResGestionCom.OuvertureClotureCaisse.JustificationObligatoire);
                    }

                    BusinessResult businessResultSociete;
                    // Loads the row's company; a failed load is merged, and a null company skips
                    // the counter check for that row.
                    var societe = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(jcsUI.JourneeCaisseSociete.SocieteId, out businessResultSociete);
                    businessResult.Merge(businessResultSociete);

                    // Pour chaque société, on contrôle les compteurs de saisie de ticket pour les envois au site central. 
                    // Permettant ainsi de rendre impossible l'ouverture d'une nouvelle caisse en cas d'envoi au site central en erreur. 
                    // En effet, le traitement de la réception des résultats d'envoi automatique des tickets échouerait en partie de par le fait 
                    // que leur sont associés des tickets et des journées de caisses non clôturées.
                    if (societe != null)
                    {
                        // The site is reloaded for each selected company, because its code is
                        // needed for the counter check.
                        var businessResultSite = this.InstanceFor<SiteUIService>().DonnerElement(SiteId);
                        businessResult.Merge(businessResultSite);

                        // The check uses the merged result, so an error from an earlier row also
                        // skips the counter check of later rows.
                        if (businessResult.IsSuccess && businessResultSite.Value != null)
                        {
                            BusinessResult occultable;
                            // Asks whether ticket counters are set up for this company's folder
                            // code, the site code and the current Date.
                            checkComptageDateMens = DocumentInteropServiceProxy.Instance.EstCompteursSaisieTicketParametresSocieteSiteDate(societe.Dossier.Code, businessResultSite.Value.Code, Date, out occultable);
                            businessResult.Merge(occultable);

                            // The first company without counters ends the loop; later rows are
                            // neither validated nor checked.
                            if (!checkComptageDateMens)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Missing counters show a message and close the modal form, and the checks and save
            // below are skipped through the flag.
            if (!checkComptageDateMens)
            {
                DialogBox.ShowMessage(
                    ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieOuvertureClotureCaisseForm.CompteursNonParametres"),
                    MessageBoxButton.OK);
                UIFormProxy<SaisieOuvertureClotureCaisseFormProxy>.Instance.FermerModale();
            }
                     
            // Without any selected row there is nothing to open or close, so a major violation is
            // added. It is not added when the counter check already stopped the operation.
            if (!listeSocieteIsNull && checkComptageDateMens)
            {
                businessResult.Violations.Add(
                    BusinessErrorKindsGestionCom.OuvertureClotureCaisse.SocieteObligatoire,
                    BusinessViolationLevel.Major,
                    BusinessErrorResGestionCom.OuvertureClotureCaisse.SocieteObligatoire);
            }

            // Building and saving start only when every check passed and counters exist.
            if (businessResult.IsSuccess && checkComptageDateMens) 
            {
                var journeeCaisse = new TPVJourneeCaisse();

                #region RecupereIdentifiantCollaborateurPourUnUtilisateur
                // The user's collaborator Id becomes the opener and the closer of the new day; on
                // failure the errors are shown and the method returns without saving.
                var businessResultCollaborateur = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
                if (!CheckBusinessResult(businessResultCollaborateur))
                {
                    return;
                }

                #endregion RecupereIdentifiantCollaborateurPourUnUtilisateur

                journeeCaisse.CollaborateurIdOuv = businessResultCollaborateur.Value;
                // The closer defaults to the opener; the block below may replace it with the
                // opener of the open day.
                journeeCaisse.CollaborateurIdClo = journeeCaisse.CollaborateurIdOuv;
                // Relies on at least one row existing, which the selection check above ensures on
                // this path; all rows share the same caisse Id.
                journeeCaisse.CaisseId = this.CurrentItems[0].JourneeCaisseSociete.CaisseId;

                // The site's latest cash day decides the direction: open means this is a closing,
                // and absent or closed means an opening.
                var businessResultJourneeCaisseUIService = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteId);
                businessResult.Merge(businessResultJourneeCaisseUIService);

                bool estOuverte = false;
                if (businessResultJourneeCaisseUIService.Value != null)
                {
                    estOuverte = businessResultJourneeCaisseUIService.Value.EstOuverte;

                    // The replacement applies only when closing on a non-central site that must
                    // synchronise with the central site.
                    if (estOuverte && !UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral && UIContext<InfosDossierUIContext>.DefaultContext.EstSynchroAvecSiteCentralOblig)
                    {
                        // si aucun utilisateur n'existe pour le domaine en cours, on ne recherche pas de collaborateur
                        if (ClientContext.Current.AuthenticatedUser.Login.Equals(ClientContext.Current.DomainId.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                        {
                            // When the login equals the domain Id written in invariant culture,
                            // the closer is taken from the day's opener instead of the current
                            // user.
                            journeeCaisse.CollaborateurIdClo = businessResultJourneeCaisseUIService.Value.CollaborateurIdOuv;
                        }
                    }
                }

                // Waiting documents are checked only when closing, because an open day may still
                // hold them.
                if (estOuverte)
                {
                    BusinessResult occultable2;
                    // Counts the documents still waiting on this caisse; any count above zero
                    // makes the user deal with them first.
                    var nbDocAttente = ServiceProviderHelper<IDocumentService>.Instance.DonnerNombreDocumentAttente(journeeCaisse.CaisseId, out occultable2);
                    businessResult.Merge(occultable2);

                    if (nbDocAttente > 0)
                    {
                        // On crée un message pour l'utilisateur
                        var buttons = new List<DialogButtonDescription>
                                      {
                                          new DialogButtonDescription
                                          {
                                              // The Yes button carries the delete-tickets label
                                              // and opens the waiting-document lookup; Cancel
                                              // aborts the whole operation.
                                              Button = DialogHostFlags.Yes,
                                              Content = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieOuvertureClotureCaisseForm.SupprimerTickets"),
                                              WindowDialogResult = true
                                          },
                                          new DialogButtonDescription
                                          {
                                              Button = DialogHostFlags.Cancel
                                          }
                                      };

                        // On créé l'helper de lookup qui permet de gérer le document en attente
                        var helper = LookupHelper.CreateHelper();
                        // The lookup is set to the waiting-document list and shown with the touch
                        // presenter.
                        helper.KindId = Lanlavik.GC.GestionCom.LookupKind.ListeDocumentAttenteTPV;
                        helper.SetPresenter(UITouchPresenter.Instance);
                        // ListeDocumentAttenteLookup_Initilize restricts the lookup to the caisse
                        // of the first row.
                        IL.ListeDocumentAttenteLookupModule.LookupEvents[helper].Initialize += ListeDocumentAttenteLookup_Initilize;

                        do
                        {
                            // Shows the prompt again on each pass. Cancel in either the prompt or
                            // the lookup returns with nothing saved.
                            var result = DialogBox.ShowMessage(
                                ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieOuvertureClotureCaisseForm.DocumentEnAttente"),
                                buttons);

                            // Returning here skips the save and the final invalidation and closing
                            // steps.
                            if (result == DialogResult.Cancel)
                            {
                                return;
                            }

                            // Only Yes opens the lookup; any other non-Cancel answer falls through
                            // to the loop test with the current selection.
                            if (result == DialogResult.Yes)
                            {
                                // Closing the lookup with Cancel aborts the operation.
                                if (helper.ShowDialog() == DialogResult.Cancel)
                                {
                                    return;
                                }
                            }
                        }
                        while (helper.SelectedKeys.Count > 0);
                    }
                }

                // Results merged while handling waiting documents can still block the save here.
                if (businessResult.IsSuccess)
                {
                    // The flag on the day built here is the state found before the action, so true
                    // means this save closes an open day.
                    journeeCaisse.EstOuverte = estOuverte;
                    // Intéraction avec le BC, nous ne sauvons pas la JourneeCaisse en cas d'ouverture
                    if (estOuverte)
                    {
                        // A closing reuses the Id of the open day, so the save updates that day
                        // instead of creating another.
                        journeeCaisse.Id = this.CurrentItems[0].JourneeCaisseSociete.JourneeCaisseId;
                    }
                    else
                    {
                        // An opening creates a new day with a new Id.
                        journeeCaisse.Id = Guid.NewGuid();
                    }

                    // Date was set from DonnerDateCouranteCaisse when the site changed, so it is
                    // the open day's date or the next allowed day.
                    journeeCaisse.Dt = this.Date;

                    // The second pass converts each selected row into a TPVJourneeCaisseSociete
                    // attached to journeeCaisse, adding a cash movement when needed.
                    foreach (var jcsUI in UpdatingEntity.CurrentItems)
                    {
                        if (jcsUI.Selectionne)
                        {
                            #region Extraction

                            var jcs = new TPVJourneeCaisseSociete();
                            // Adds the entry to journeeCaisse.ListeJourneeCaisseSociete and fills
                            // either the counted closing amount or the theoretical opening amount.
                            TransformationJourneeCaisseSociete(jcsUI, jcs, journeeCaisse);

                            #region DonnerMontantCaisse

                            // Builds the query for the system cash amount of this company on this
                            // Date, the same query AffectationEntite and AjoutSocietes use.
                            var paramProgramme = new TPVMtReglementParam();
                            paramProgramme.Dt = this.Date;
                            paramProgramme.ListeTPVMtReglement = new TPVMtReglementCollectionContainer();

                            // The cash payment mode comes from the site's register parameters;
                            // without parameters it stays unset.
                            var businessResultParmGC = InstanceFor<ParamGenCaisseUIService>().DonnerElementParSiteId(SiteId);
                            if (businessResultParmGC.Value != null)
                            {
                                paramProgramme.ModeReglementEspece = businessResultParmGC.Value.ModeReglementEspece;
                            }

                            businessResult.Merge(businessResultParmGC);

                            // Dans le cas de l'interrogation de la RIT, il faut que l'appel retourne au moins un mode de reglement
                            paramProgramme.ListeTPVMtReglement.Items.Add(new TPVMtReglement()
                                                                         {
                                                                             SiteId = SiteId,
                                                                             SocieteId = jcs.SocieteId,
                                                                         });

                            BusinessResult occultable;
                            // The second argument is the open state: the amount is computed for a
                            // closing when the day is open, and for an opening otherwise.
                            decimal mtCaisse = ReglementInteropServiceProxy.Instance.DonnerMtCaisse(paramProgramme, journeeCaisse.EstOuverte, out occultable);
                            businessResult.Merge(occultable);

                            #endregion DonnerMontantCaisse

                            // Extraction = "Valorisation des TPVJourneeCaisseSociete." + MvtEspece
                            if (jcsUI.Montant != mtCaisse)
                            {
                                // ValoriserMvtEspece adds the movement to jcs.ListeMvtEspece, so
                                // it is saved or posted with the day below.
                                ValoriserMvtEspece(jcsUI, journeeCaisse, mtCaisse, jcs, estOuverte);
                            }

                            #endregion
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        // With no entry built, nothing is saved; this happens only when no row was
                        // selected in the second pass.
                        if (journeeCaisse.ListeJourneeCaisseSociete.Count > 0)
                        {
                            // The caisse object wraps the day for saving and takes its Id from the
                            // first row's caisse.
                            var caisse = new TPVCaisse();
                            caisse.Id = journeeCaisse.CaisseId;
                            caisse.SiteId = SiteId;

                            // On comptabilise les mouvements espèces le cas échéant
                            if (businessResult.IsSuccess && estOuverte && UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                            {
                                // On met à jour les mvt espece
                                var listeMvtEspece = new List<TPVMvtEspece>();
                                BusinessResult auxiliaireErreurs;
                                foreach (var journeeCaisseSociete in journeeCaisse.ListeJourneeCaisseSociete)
                                {
                                    // Movements are moved out of each company entry, so the caisse
                                    // saved later no longer carries them.
                                    listeMvtEspece.AddRange(journeeCaisseSociete.ListeMvtEspece);
                                    journeeCaisseSociete.ListeMvtEspece.Clear();
                                }

                                // All movements of the day are saved in one call for the site
                                // before any posting.
                                ServiceProviderHelper<IMvtEspeceService>.Instance.SauverListe(listeMvtEspece, this.SiteId, out auxiliaireErreurs);
                                businessResult.Merge(auxiliaireErreurs);

                                if (businessResult.IsSuccess)
                                {
                                    // Posting runs in a fixed order: cash movements, then tickets,
                                    // then payments and refunds. Each step runs only when all
                                    // earlier ones succeeded.
                                    businessResult.Merge(CaisseInteropServiceProxy.Instance.ComptabiliserMvtEspeces(journeeCaisse.Id, this.SiteId));
                                    if (businessResult.IsSuccess)
                                    {
                                        // on va comptabiliser les documents de la caisse.
                                        BusinessResult occultableTicket;
                                        // Posts the site's tickets; its result is merged before
                                        // the payment step is attempted.
                                        DocumentInteropServiceProxy.Instance.ComptabiliserTicket(this.SiteId, out occultableTicket);
                                        businessResult.Merge(occultableTicket);

                                        if (businessResult.IsSuccess)
                                        {
                                            // On comptabilise les remboursements espèce
                                            businessResult.Merge(this.ComptabiliserReglement(journeeCaisse.Dt, journeeCaisse.ListeJourneeCaisseSociete.Select(x => x.SocieteId).ToList()));

                                            // Documents still waiting to be posted after these
                                            // steps make the closing fail.
                                            if (DocumentInteropServiceProxy.Instance.ExisteDocumentsAComptabiliserTPV(this.SiteId))
                                            {
                                                businessResult.AddError(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.ExisteDocNonCompt, BusinessErrorResGestionCom.OuvertureClotureCaisse.ExisteDocNonCompt);
                                            }

                                            // Refund posting is merged even when the check above
                                            // just added an error.
                                            businessResult.Merge(CaisseInteropServiceProxy.Instance.ComptabiliserRemboursementEspeces(journeeCaisse.Id));
                                        }
                                    }
                                }
                            }

                            // Intéraction avec le BC, si la caisse est ouverte, on alimente la caisse mensuelle
                            if (businessResult.IsSuccess && estOuverte)
                            {
                                businessResult.Merge(ClotureMensuelleTPVUIRules.AlimenterCaisseMensuelle(this.Date, this.SiteId, this));
                            }

                            if (businessResult.IsSuccess)
                            {
                                // Records made on a central site are marked as created, and those
                                // made elsewhere as already synchronised; ValoriserMvtEspece
                                // applies the same rule to cash movements.
                                if (UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                                {
                                    caisse.EtatSynchroId = CommonCst.EtatSynchro.Cree;
                                    journeeCaisse.EtatSynchroId = CommonCst.EtatSynchro.Cree;
                                }
                                else
                                {
                                    caisse.EtatSynchroId = CommonCst.EtatSynchro.DejaSynchro;
                                    journeeCaisse.EtatSynchroId = CommonCst.EtatSynchro.DejaSynchro;
                                }

                                // The day travels inside the caisse, so a single save writes both.
                                caisse.ListeJourneeCaisse.Add(journeeCaisse);

                                BusinessResult occultable2;
                                // The caisse and its day are saved for the site, and the save
                                // result is merged.
                                ServiceProviderHelper<ICaisseService>.Instance.Sauver(caisse, SiteId, out occultable2);
                                businessResult.Merge(occultable2);

                                // With the network module, the site's code is stored as the last
                                // opened register site in the user parameters.
                                if (UIContext<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau)
                                {
                                    businessResult.Merge(SauverDernierSiteOuvert(SiteId));
                                }

                                if (businessResult.IsSuccess && estOuverte)
                                {
                                    // Ticket 17248 : L'utilisateur peut ne pas vouloir imprimer le Z Caisse
                                    var dialogResult = DialogBox.ShowMessage(
                                        ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieOuvertureClotureCaisseForm.ImpressionZCaisse"),
                                        MessageBoxButton.YesNo);
                                    // The Z report is printed only when the user answers Yes and
                                    // holds the Z report editing right.
                                    if (dialogResult == MessageBoxResult.Yes && DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsZCaisse))
                                    {
                                        using (var form = new ImpressionTPVZCaisseForm())
                                        {
                                            // The form is disposed after printing because of the
                                            // using block.
                                            form.ImprimerZCaisse(journeeCaisse.Dt, SiteId);
                                        }
                                    }

                                    // A closing made on the last day of its month also runs the
                                    // monthly closure. For example, a Date of 31 January matches
                                    // the end of January, while 30 January does not.
                                    if (DateHelper.IsEqualTo(this.Date, DateTimeHelper.DonnerDateFinMois(this.Date), DateComparisonType.Day))
                                    {
                                        // Closes the month from Date to Date for the site and the
                                        // current user, passing true and the module to the
                                        // monthly-closure rules.
                                        BusinessResult cloture = ClotureMensuelleTPVUIRules.CloturerCaisseMensuelle(this.Date, this.Date, this.SiteId, ClientContext.Current.AuthenticatedUser.Id, true, this);
                                        businessResult.Merge(cloture);
                                    }
                                }
                            }
                        }

                        // A successful save drops the cached list of cash days and reloads the
                        // opening window rights, so later reads see the new state.
                        if (businessResult.IsSuccess)
                        {
                            InstanceFor<JourneeCaisseUIService>().InvaliderListe();
                            GestionComDroit.Instance.ChargerFonction(GestionComDroitCst.TPVCaisseOuvertureFenetre);
                        }
                    }
                }

                // The same refresh runs when the outer block succeeded, so it also covers the case
                // where no entry was built.
                if (businessResult.IsSuccess)
                {
                    InstanceFor<JourneeCaisseUIService>().InvaliderListe();
                    GestionComDroit.Instance.ChargerFonction(GestionComDroitCst.TPVCaisseOuvertureFenetre);
                }
            }

            // A "register closed" violation found in the merged results also refreshes the data
            // and closes the form before the result is reported.
            if (businessResult.HasViolations(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.CaisseFerme))
            {
                // Cas auquel on a eu de la concurrence, 1 tiers a du faire une ouverture/cloture entre la validation du module et l'ouverture
                InstanceFor<JourneeCaisseUIService>().InvaliderListe();
                GestionComDroit.Instance.ChargerFonction(GestionComDroitCst.TPVCaisseOuvertureFenetre);
                UIFormProxy<SaisieOuvertureClotureCaisseFormProxy>.Instance.FermerModale();
            }

            // Maj 12.33.100 : On renvois directement l'erreur
            ThrowBusinessResult(businessResult);
            
            // The form stays open only for the two errors the user can fix in place, a missing
            // company and a missing justification. Every other outcome refreshes the data and
            // closes the form.
            if (businessResult.IsSuccess ||
                (!businessResult.HasViolations(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.SocieteObligatoire) &&
                 !businessResult.HasViolations(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.JustificationObligatoire)))
            {
                InstanceFor<JourneeCaisseUIService>().InvaliderListe();
                GestionComDroit.Instance.ChargerFonction(GestionComDroitCst.TPVCaisseOuvertureFenetre);
                UIFormProxy<SaisieOuvertureClotureCaisseFormProxy>.Instance.FermerModale();
            }
        }

        /// <summary>
        /// Gathers the given companies and the site's payment modes, then asks the interop service
        /// to post the payments for the site code and closing date.
        /// </summary>
        private BusinessResult ComptabiliserReglement(DateTime dtCloture, List<Guid> listeSocieteId)
        {
            var businessResult = new BusinessResult();

            // ObtenirListe des EntrepriseFacturante
            var listeSociete = new List<EntrepriseFacturante>();

            // Without the site, no company is loaded and the merged result is returned as it
            // stands.
            var businessResultSite = InstanceFor<SiteUIService>().DonnerElement(SiteId);
            businessResult.Merge(businessResultSite);

            if (businessResult.IsSuccess && businessResultSite.Value != null)
            {
                foreach (var societeId in listeSocieteId)
                {
                    // Each company is loaded by Id. Once a load fails, the merged result stays
                    // failed and later companies are not added to the list.
                    var businessresultSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId);
                    businessResult.Merge(businessresultSociete);

                    if (businessResult.IsSuccess && businessresultSociete.Value != null)
                    {
                        listeSociete.Add(businessresultSociete.Value);
                    }
                }

                // Obtenir la liste des modes de reglement depuis la configuration des paramètres de caisse
                var businessResultParmGC = InstanceFor<ParamGenCaisseUIService>().DonnerElementParSiteId(SiteId);
                businessResult.Merge(businessResultParmGC);

                // Posting needs register parameters that list at least one payment mode; otherwise
                // nothing is posted.
                if (businessResultParmGC.IsSuccess && businessResultParmGC.Value != null && businessResultParmGC.Value.ModesReglements.IsNotNullOrEmpty())
                {
                    // A null from the initialisation skips the posting call.
                    var auxiliaire = TPVRules.InitialiserTPVComptabiliserReglementInterop(businessResultSite.Value.Code, dtCloture, businessResultParmGC.Value.ModesReglements, listeSociete);
                    if (auxiliaire != null)
                    {
                        // From here the returned result is the interop call's alone, replacing
                        // what was merged above.
                        businessResult = ReglementInteropServiceProxy.Instance.ComptabiliserReglement(auxiliaire);
                    }
                }
            }

            // Callers merge this result, so any failure stops the later posting steps in
            // OuvertureCloture.
            return businessResult;
        }

        /// <summary>
        /// Runs each time the waiting-document lookup opens, filtering it on the caisse of the
        /// first row.
        /// </summary>
        private void ListeDocumentAttenteLookup_Initilize(object sender, InitializeLookupModuleEventArgs<DocumentListeFiltre> e)
        {
            // Every row shares the same caisse, so the first row's caisse Id stands for the
            // register being closed.
            var caisseId = this.CurrentItems[0].JourneeCaisseSociete.CaisseId;
            e.Params.CaisseId = caisseId;
        }

        #endregion OuvertureClotureCommand

        #region AnnulerCommand

        /// <summary>
        /// Renvoie la commande qui permet d'annuler la saisie.
        /// </summary>
        public ViewCommand AnnulerCommand
        {
            // Runs AnnulerCommandProperty_Execute; there is no CanExecute handler, so it is always
            // available.
            get { return GetValue<ViewCommand>(AnnulerCommandProperty); }
        }

        /// <summary>
        /// Cancelling with a chosen site either deletes a caisse that was never opened or just
        /// drops the cached list, and the modal form is always closed.
        /// </summary>
        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieOuvertureClotureCaisseModule> e)
        {
            // With no site chosen there is nothing to clean up, so only the form is closed.
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.SiteId))
            {
                var businessResult = e.EntityView.InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(e.EntityView.SiteId);
                e.EntityView.CheckBusinessResult(businessResult);

                // No cash day for the site means the caisse of the first row was only prepared by
                // this dialog, so it is deleted.
                if (businessResult.Value == null)
                {
                    // la caisse était préalablement fermée alors il faut supprimer de RamBC la caisse prise par la lookup modale
                    BusinessResult auxiliaireErreurs;
                    // Uses the caisse Id of the first entity; all rows share it.
                    ServiceProviderHelper<ICaisseService>.Instance.SupprimerParId(e.EntityView.CurrentEntities[0].JourneeCaisseSociete.CaisseId, out auxiliaireErreurs);
                    // The cached list is invalidated before the delete result is shown, so it
                    // reloads even when the delete failed.
                    e.EntityView.InstanceFor<JourneeCaisseUIService>().InvaliderListe();

                    e.EntityView.CheckBusinessResult(auxiliaireErreurs);
                }
                else
                {
                    e.EntityView.InstanceFor<JourneeCaisseUIService>().InvaliderListe();
                }
            }

            // Closing runs on every path, including when no site was chosen.
            UIFormProxy<SaisieOuvertureClotureCaisseFormProxy>.Instance.FermerModale();
        }

        #endregion AnnulerCommand

        /// <summary>
        /// Cette méthode permet d'initialiser la liste de journee pour chaque un des sociétés depuis les infos sortant du BC, ainsi que la ViewValue Montant.
        /// </summary>
        public void AffectationEntite()
        {
            // Collects results while the rows are built; a failure inside the loop throws through
            // ThrowBusinessResult.
            var businessResult = new BusinessResult();
            var listeJcsUI = new List<JourneeCaisseSocieteUI>();

            // On obtient la dernière journee de la caisse par site
            var businessResultJourneeCaisse = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteId);
            businessResult.Merge(businessResultJourneeCaisse);

            // Utilisé pour les remboursements, on regarde s'il y a une première journée de caisse, sinon on l'initialise
            if (CheckBusinessResult(businessResult) && businessResultJourneeCaisse.Value != null)
            {
                // One UI row is built per company of the latest day, and each row has its system
                // cash amount computed.
                foreach (var jcs in businessResultJourneeCaisse.Value.ListeJourneeCaisseSociete)
                {
                    var journeeCaisseSociete = new JourneeCaisseSocieteUI();
                    journeeCaisseSociete.SiteId = this.SiteId;

                    // On est obligé de tout sélectionner pour sélectionné les remboursements (sauf si la caisse est fermée)
                    journeeCaisseSociete.Selectionne = true;

                    #region DonnerMontantCaisse

                    // Builds the same amount query as OuvertureCloture for this company on the
                    // current Date.
                    var paramProgramme = new TPVMtReglementParam();
                    paramProgramme.Dt = this.Date;
                    paramProgramme.ListeTPVMtReglement = new TPVMtReglementCollectionContainer();

                    var businessResultParamGC = InstanceFor<ParamGenCaisseUIService>().DonnerElementParSiteId(SiteId);
                    if (businessResultParamGC.Value != null)
                    {
                        paramProgramme.ModeReglementEspece = businessResultParamGC.Value.ModeReglementEspece;
                    }

                    businessResult.Merge(businessResultParamGC);

                    // Dans le cas de l'interrogation de la RIT, il faut que l'appel retourne au moins un mode de reglement
                    paramProgramme.ListeTPVMtReglement.Items.Add(new TPVMtReglement()
                                                                   {
                                                                     SiteId = this.SiteId,
                                                                     SocieteId = jcs.SocieteId,
                                                                   });

                    BusinessResult ocultable;
                    // The amount is computed for a closing when the latest day is open and for an
                    // opening when it is closed; it becomes the row's editable amount.
                    journeeCaisseSociete.Montant = ReglementInteropServiceProxy.Instance.DonnerMtCaisse(paramProgramme, businessResultJourneeCaisse.Value.EstOuverte, out ocultable);
                    ocultable.Merge(businessResultParamGC);

                    // For a closed day, the computed amount is stored on the entity as the
                    // theoretical opening amount, which TransformationJourneeCaisseSociete copies
                    // when saving.
                    if (!businessResultJourneeCaisse.Value.EstOuverte)
                    {
                        jcs.MtOuvertureTheorique = journeeCaisseSociete.Montant;
                    }

                    #endregion DonnerMontantCaisse

                    // The theoretical amount starts equal to the editable one, so OuvertureCloture
                    // asks for a justification only after the user changes the amount.
                    journeeCaisseSociete.MontantTheoriqueCaisse = journeeCaisseSociete.Montant;
                    if (!businessResult.IsSuccess)
                    {
                        // A failure merged so far, including the register parameters lookup, stops
                        // the load by throwing.
                        ThrowBusinessResult(businessResult);
                    }

                    journeeCaisseSociete.JourneeCaisseSociete = jcs;

                    listeJcsUI.Add(journeeCaisseSociete);
                    // The amount call's result is merged only after the row is added, so a failure
                    // there shows up on the next row or on the final results.
                    businessResult.Merge(ocultable);
                }

                // Actualiser la liste des sociétés par celles remontées par le modèle, au cas où une société serait ajoutée.
                if (!businessResultJourneeCaisse.Value.EstOuverte)
                {            
                    BusinessResult auxiliaire;
                    var listeSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out auxiliaire).ToList();
                    ThrowBusinessResult(auxiliaire);
                
                    // actualisation de la liste des sociétés si moins de sociétés que de reglements.
                    if (listeSociete.Count > businessResultJourneeCaisse.Value.ListeJourneeCaisseSociete.Count)
                    {                        
                        foreach (var jcs in businessResultJourneeCaisse.Value.ListeJourneeCaisseSociete)
                        {
                            listeSociete.RemoveAll(soc => soc.Id.Equals(jcs.SocieteId));
                        }

                        AjoutSocietes(listeSociete, listeJcsUI, businessResultJourneeCaisse.Value, false);
                    }
                }
            }
            else
            {
                // Si la journee n'est pas initialisé dans la base on l'initialise
                var listeSociete = new List<EntrepriseFacturante>();
                // The out parameter replaces businessResult with the companies load result, merged
                // with the caisse lookup.
                PremiereCaisse(listeSociete, listeJcsUI, businessResultJourneeCaisse.Value, out businessResult);

                if (!businessResult.IsSuccess)
                {
                    ThrowBusinessResult(businessResult);
                }
            }

            // The rows replace the module's entities in one step, after all have been built.
            this.CurrentEntities.LoadFrom(listeJcsUI);
        }

        /// <summary>
        /// Cas auquel il n'y a pas encore de journe de caisse est ouverte.
        /// </summary>
        /// <param name="listeSociete">liste de journee de caisse société</param>
        /// <param name="listeJcsUI">liste de sociétés liée aux journees de caisse sociétés</param>
        /// <param name="journeeCaisse">journee de caisse</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        public void PremiereCaisse(List<EntrepriseFacturante> listeSociete, List<JourneeCaisseSocieteUI> listeJcsUI, TPVJourneeCaisse journeeCaisse, out BusinessResult gestionErreurs)
        {                        
            // The incoming listeSociete is replaced by the full list of companies; a failed load
            // throws.
            listeSociete = this.InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out gestionErreurs).ToList();
            this.ThrowBusinessResult(gestionErreurs);

            // Creation de la première journee de caisse
            journeeCaisse = new TPVJourneeCaisse();

            // On obtient l'id de la caisse si elle existe sinon on l'initialise.

            // Creation de la premiere caisse
            BusinessResult occultable;
            // Reuses the site's caisse when one exists; otherwise a new caisse Id is made, and
            // that caisse exists only once OuvertureCloture saves it.
            var caisse = ServiceProviderHelper<ICaisseService>.Instance.ChargerParSiteId(SiteId, out occultable);
            gestionErreurs.Merge(occultable);
            if (caisse != null)
            {
                journeeCaisse.CaisseId = caisse.Id;
            }
            else
            {                
                journeeCaisse.CaisseId = Guid.NewGuid();
            }

            journeeCaisse.Id = Guid.NewGuid();
            // A first day is created closed, so the next action on it is an opening and amounts
            // are computed accordingly.
            journeeCaisse.EstOuverte = false;
            journeeCaisse.SiteId = SiteId;
            
            {
                // On ajoute la journée au cache client afin de limiter le trafic réseau.
                InstanceFor<JourneeCaisseUIService>().AjouterElementAuCache(journeeCaisse);
            }

            // Passing true gives every company a zero amount and a selected row.
            this.AjoutSocietes(listeSociete, listeJcsUI, journeeCaisse, true);
        }

        /// <summary>
        /// Ajout des sociétés à la liste de journeeCaisse sociétés.
        /// </summary>
        /// <param name="listeSociete">liste des sociétés</param>
        /// <param name="listeJcsUI">liste des journeecaisse sociétés</param>
        /// <param name="journeeCaisse">journeeCaisse</param>
        /// <param name="premiere">Si la societe est ajouté à la premiere journée ou non</param>
        public void AjoutSocietes(List<EntrepriseFacturante> listeSociete, List<JourneeCaisseSocieteUI> listeJcsUI, TPVJourneeCaisse journeeCaisse, bool premiere)
        {
            // Builds one entity and one UI row per company, linked to the given day and its
            // caisse, and appends them to listeJcsUI.
            foreach (var societe in listeSociete)
            {
                var jcs = new TPVJourneeCaisseSociete();
                var journeeCaisseSociete = new JourneeCaisseSocieteUI();

                var s = societe;

                jcs.SocieteId = societe.Id;
                jcs.Societe = s;

                // The day and caisse Ids are copied from journeeCaisse, so every new row points at
                // the same register and day.
                jcs.JourneeCaisseId = journeeCaisse.Id;
                jcs.CaisseId = journeeCaisse.CaisseId;
                journeeCaisseSociete.SiteId = SiteId;

                journeeCaisseSociete.JourneeCaisseSociete = jcs;

                // S'il s'agit de la premiere il n'y à pas d'opération à effectuer on met les montants à 0.
                if (premiere)
                {
                    journeeCaisseSociete.Montant = 0;

                    journeeCaisseSociete.Selectionne = true;
                }
                else
                {
                    // On calcul les montants qui sont calculés par C# alors qu'avant ils étaient calculés par la RI par rapport au client WPF
                    // Sinon il s'agit de l'ajout d'une société (suite à une ouverture de caisse dont une société a été ajoutée entre temps)
                    // Il s'agit donc a minima d'une deuxième journee de caisse, nous avons besoin de calculer les montants
                    #region DonnerMontantCaisse

                    var paramProgramme = new TPVMtReglementParam();
                    // The amount query uses the current Date and the site's cash payment mode, as
                    // in AffectationEntite.
                    paramProgramme.Dt = this.Date;
                    paramProgramme.ListeTPVMtReglement = new TPVMtReglementCollectionContainer();

                    var businessResultParamGC = InstanceFor<ParamGenCaisseUIService>().DonnerElementParSiteId(SiteId);
                    if (businessResultParamGC.Value != null)
                    {
                        paramProgramme.ModeReglementEspece = businessResultParamGC.Value.ModeReglementEspece;
                    }

                    // A failed parameters load is shown through CheckBusinessResult but does not
                    // stop the loop.
                    CheckBusinessResult(businessResultParamGC);

                    // Dans le cas de l'interrogation de la RIT, il faut que l'appel retourne au moins un mode de reglement
                    paramProgramme.ListeTPVMtReglement.Items.Add(new TPVMtReglement()
                                                                   {
                                                                    SiteId = this.SiteId,
                                                                    SocieteId = jcs.SocieteId,
                                                                   });

                    BusinessResult auxiliaire;
                    // The amount is computed for the day's open state, which here is a closed day,
                    // so it is an opening amount.
                    journeeCaisseSociete.Montant = ReglementInteropServiceProxy.Instance.DonnerMtCaisse(paramProgramme, journeeCaisse.EstOuverte, out auxiliaire);
                    CheckBusinessResult(auxiliaire);
                    auxiliaire.Merge(businessResultParamGC);

                    // A company added to an existing day starts unselected, so the user must tick
                    // it to include it.
                    journeeCaisseSociete.Selectionne = false;

                    #endregion DonnerMontantCaisse
                }

                // The theoretical amount starts equal to the editable one, so only a manual change
                // needs a justification.
                journeeCaisseSociete.MontantTheoriqueCaisse = journeeCaisseSociete.Montant;

                listeJcsUI.Add(journeeCaisseSociete);
            }
        }

        #region Extraction TPVJourneeCaisseSociete

        /// <summary>
        /// Transformation d'une journee societe en journee caisse societe uiEntity
        /// </summary>
        /// <param name="jcsUI">journee caisse societe uiEntity</param>
        /// <param name="jcs">journee caisse societe</param>
        /// <param name="jc">journee caisse</param>
        public static void TransformationJourneeCaisseSociete(JourneeCaisseSocieteUI jcsUI, TPVJourneeCaisseSociete jcs, TPVJourneeCaisse jc)
        {
            // The caisse and company come from the row's entity, and the day Id from the day being
            // saved.
            jcs.CaisseId = jcsUI.JourneeCaisseSociete.CaisseId;
            jcs.JourneeCaisseId = jc.Id;
            jcs.SocieteId = jcsUI.JourneeCaisseSociete.SocieteId;
            jcs.Societe = jcsUI.JourneeCaisseSociete.Societe;

            // For a closing, the user's amount is saved as the counted closing amount.
            if (jc.EstOuverte)
            {
                jcs.MtClotureConstate = jcsUI.Montant;
            }
            else
            {
                // For an opening, the saved theoretical opening amount comes from the entity set
                // by AffectationEntite. Without one it is zero, as for companies added by
                // AjoutSocietes.
                if (jcsUI.JourneeCaisseSociete.MtOuvertureTheorique.HasValue)
                {
                    jcs.MtOuvertureTheorique = jcsUI.JourneeCaisseSociete.MtOuvertureTheorique;
                }
                else
                {
                    jcs.MtOuvertureTheorique = 0;
                }
            }

            // The entry is added to the day here, so callers must not add it again.
            jc.ListeJourneeCaisseSociete.Add(jcs);
        }

        /// <summary>
        /// Valorisation des mouvements d'espèces à partir de l'uiEntity
        /// </summary>
        /// <param name="jcsUI">données de la journeeCaisseSocieteUI</param>
        /// <param name="journeeCaisse">la journeeCaisse</param>
        /// <param name="montant">le montant en retour de la DLL</param>
        /// <param name="jcs">la JourneeCaisseSociete</param>
        /// <param name="caisseEstOuverte">determine si la caisse est ouverte</param>
        public void ValoriserMvtEspece(JourneeCaisseSocieteUI jcsUI, TPVJourneeCaisse journeeCaisse, decimal montant, TPVJourneeCaisseSociete jcs, bool caisseEstOuverte)
        {
            // The movement is dated with the module's Date and linked to the row's caisse, company
            // and the day being saved.
            var mvt = new TPVMvtEspece();
            mvt.CaisseId = jcsUI.JourneeCaisseSociete.CaisseId;
            mvt.Dt = this.Date;
            mvt.Id = Guid.NewGuid();
            mvt.JourneeCaisseId = journeeCaisse.Id;
            mvt.SocieteId = jcsUI.JourneeCaisseSociete.SocieteId;
            // The category entered for the row is read as a value; the justification check in
            // OuvertureCloture requires it when the counted amount differs from the theoretical
            // one.
            mvt.CategorieId = jcsUI.CategorieMvtEspeceId.Value;

            #region identifiant collaborateur

            // On failure the errors are shown and no movement is added, so the day is saved
            // without it.
            var businessResult = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
            if (!this.CheckBusinessResult(businessResult))
            {
                return;
            }

            // si aucun utilisateur n'existe pour le domaine en cours, on ne recherche pas de collaborateur
            if (!UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral && UIContext<InfosDossierUIContext>.DefaultContext.EstSynchroAvecSiteCentralOblig &&
                ClientContext.Current.AuthenticatedUser.Login.Equals(ClientContext.Current.DomainId.ToString(System.Globalization.CultureInfo.InvariantCulture)) && caisseEstOuverte)
            {
                mvt.CollaborateurId = journeeCaisse.CollaborateurIdClo;
            }
            else
            {
                mvt.CollaborateurId = businessResult.Value;
            }

            // A closing produces a closing fund outflow type, and an opening an opening fund
            // inflow type.
            mvt.TypeMvtEspeceId = caisseEstOuverte ? ReglementCst.TypeMvtEspece.FondCaisseClotureSortie : ReglementCst.TypeMvtEspece.FondCaisseOuvertureEntree;

            #endregion identifiant collaborateur

            // The category is loaded for its label; if the load fails, no movement is added.
            var businessResultMvtEspece = InstanceFor<ParamGenCaisseUIService>().DonnerTPVCategorieMvtEspece(this.SiteId, mvt.CategorieId);

            if (this.CheckBusinessResult(businessResultMvtEspece))
            {
                // MtConstate - SommeDesMvtEspece
                if (jcsUI.Montant > montant)
                {
                    mvt.SensId = ReglementCst.SensMvtEspece.Debit;
                    mvt.Montant = jcsUI.Montant - montant;
                }
                else
                {
                    mvt.SensId = ReglementCst.SensMvtEspece.Credit;
                    mvt.Montant = montant - jcsUI.Montant;
                }

                mvt.CategorieId = jcsUI.CategorieMvtEspeceId.Value;
                mvt.Libelle = businessResultMvtEspece.Value.Libelle;

                // Same synchronisation rule as for the caisse: created on a central site, already
                // synchronised elsewhere.
                if (UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                {
                    mvt.EtatSynchroId = CommonCst.EtatSynchro.Cree;
                }
                else
                {
                    mvt.EtatSynchroId = CommonCst.EtatSynchro.DejaSynchro;
                }

                // On ajoute le mouvement
                jcs.ListeMvtEspece.Add(mvt);
            }
        }

        #endregion Extraction TPVJourneeCaisseSociete

        /// <summary>
        /// Méthode qui permet de savoir une ouverture de caisse peut être faite ou non.
        /// </summary>
        /// <returns>Le BusinessResult</returns>
        public BusinessResult EstOuverturePossible()
        {
            // Combines the latest day's load with the month-closure checks; an error added here
            // blocks the command.
            var businessResult = new BusinessResult();

            // On obtient la dernière journee de la caisse par site
            var businessResultJourneeCaisse = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteId);
            businessResult.Merge(businessResultJourneeCaisse);

            // Si la caisse est ouverte, le test ne doit pas s'effectuer
            if (businessResultJourneeCaisse.Value != null && businessResultJourneeCaisse.Value.EstOuverte)
            {
                return businessResult;
            }

            // The date the next opening would use; see DonnerDateCouranteCaisse.
            DateTime dt = DonnerDateCouranteCaisse();

            // On vérifie que la date de la journée en cours est bien dans un mois clôturé (et pas plus fort)
            var businessResultMoisCloture = ServiceProviderHelper<ICaisseService>.Instance.ChargerPremierMoisNonClotureParSiteId(SiteId);
            businessResult.Merge(businessResultMoisCloture);

            if (!businessResult.IsSuccess || !businessResultMoisCloture.Value.HasValue) 
            {
                return businessResult;
            }

            // DateMoisCloture peut avoir été modifié par la commande du bouton sur le message.
            var dateMoisCloture = businessResultMoisCloture.Value.Value;
            // While the opening date is later than the first unclosed month's date, the user must
            // run the monthly closure; each successful run reloads that month and tests again.
            while (DateHelper.IsGreaterThan(dt, dateMoisCloture, DateComparisonType.Day))
            {
                // SI l'utilisateur a cliqué sur affichage clôture mensuelle/annuelle on recontrôle ensuite la date après l'action... mais s'il annule, on arrête.
                // SINON on résoud le soucis de date, celui-ci peut être résolu à la prochaine itération.
                if (UIFormProxy<ClotureMensuelleTPVFormProxy>.Instance.ClotureDepuisOuvertureCaisse(dt, SiteId) != DialogResult.Ok)
                {
                    // on affiche l'erreur et on sort.
                    var messageErreur = string.Empty;

                    // More than one month between the two dates selects the plural message, asking
                    // for several monthly closures.
                    if (DateTimeHelper.DonnerNombreAbsoluMoisEntreDeuxDates(dt, dateMoisCloture) > 1)
                    {
                        messageErreur = BusinessErrorResGestionCom.OuvertureClotureCaisse.CaisseCloturesMensuellesNecessaires;
                    }
                    else
                    {
                        messageErreur = BusinessErrorResGestionCom.OuvertureClotureCaisse.CaisseClotureMensuelleNecessaire;
                    }

                    // The message receives the opening date and the previous month in the
                    // culture's year-month pattern, for example 15 April shown with March.
                    businessResult.AddError(BusinessErrorKindsGestionCom.OuvertureClotureCaisse.CaisseOuverte, messageErreur, dt.ToShortDateString(), dt.AddMonths(-1).ToString("y", System.Globalization.CultureInfo.CurrentCulture));
                    break;
                }
                else
                {
                    // on remet à jour la date de la dernière cloture...
                    businessResultMoisCloture = ServiceProviderHelper<ICaisseService>.Instance.ChargerPremierMoisNonClotureParSiteId(SiteId);
                    businessResult.Merge(businessResultMoisCloture);

                    // A failed reload returns what was merged so far, which now holds the failure.
                    if (!businessResultMoisCloture.IsSuccess)
                    {
                        return businessResult;
                    }

                    dateMoisCloture = businessResultMoisCloture.Value.Value;
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode qui permet de savoir si une caisse peut être modifiée, c'est à dire s'il existe des postes de caisses disponibles (non verrouillées) ou non.
        /// </summary>
        /// <returns>La verification True/False</returns>
        public bool ExisteCaisseDisponibleOuvertureCloture()
        {
            // Looks for registers whose state allows the current action: closed ones when opening,
            // open ones when closing, not in use and with EstCaisseSurSD set to false.
            var filtre = new SiteCaisseOuvertureClotureFiltre()
            {
                EstCaisseOuverte = !this.EstEnOuverture,
                EstFiltreSurCaisseNonUtilisee = true,
                EstCaisseSurSD = false
            };

            List<string> messages;
               
            // The service checks for the current folder's site, the central-site flag and the
            // user, and returns messages to show when none is available.
            var businessResultExisteCaisseDispo = ServiceProviderHelper<ICaisseService>.Instance.ExisteCaisseDisponible(
                filtre,
                UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral,
                UIContext<InfosDossierUIContext>.DefaultContext.SiteId,
                ClientContext.Current.AuthenticatedUser.Id,
                out messages);

            // The error message is shown only when the call succeeded and found no register; a
            // failed call is reported through CheckBusinessResult instead.
            if (businessResultExisteCaisseDispo.IsSuccess && !businessResultExisteCaisseDispo.Value)
            {
                if (this.EstEnOuverture)
                {
                    // The message key says every register is already open when opening, and every
                    // register is closed when closing.
                    TPVUIRules.AfficherErreurAucuneCaisseDispo("GestionCom.TPV.Erreur.OuvertureClotureCaisse.ToutesCaissesOuvertes", messages);
                }
                else
                {
                    TPVUIRules.AfficherErreurAucuneCaisseDispo("GestionCom.TPV.Erreur.OuvertureClotureCaisse.ToutesCaissesFermees", messages);
                }
            }

            this.CheckBusinessResult(businessResultExisteCaisseDispo);
            // Returns the service's answer even when the call failed, so callers should also rely
            // on the errors being shown.
            return businessResultExisteCaisseDispo.Value;
        }

        /// <summary>
        /// Permet de sauvegarder le dernier site ouvert dans les configurations utilisateurs.
        /// </summary>
        /// <param name="siteId">Identifiant du site</param>
        /// <returns>Le BusinessResult</returns>
        public BusinessResult SauverDernierSiteOuvert(Guid siteId)
        {
            // Fails only through the site load; a missing site leaves the setting unchanged and
            // returns success.
            var businessResult = new BusinessResult();

            var businessResultSite = InstanceFor<SiteUIService>().DonnerElement(siteId);
            businessResult.Merge(businessResultSite);

            if (businessResult.IsSuccess && businessResultSite.Value != null)
            {
                // The code is compared ignoring case, so the setting is written only when the site
                // really changes.
                if (!string.Equals(businessResultSite.Value.Code, ParametersGC.Default.TPV.DernierSiteCaisseOuvert, StringComparison.OrdinalIgnoreCase))
                {
                    ParametersGC.Default.TPV.DernierSiteCaisseOuvert = businessResultSite.Value.Code;
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Closes the session opened by the command, if one was stored; errors from the close are
        /// shown.
        /// </summary>
        internal void FermerSession()
        {
            if (_session != null)
            {
                this.CheckBusinessResult(ServiceProviderHelper<IModuleApplicatifSessionService>.Instance.FermerSession(_session));
            }
        }

        #region méthodes privées

        /// <summary>
        /// Picks the date for the next action: the open day's date when the day is open, otherwise
        /// a date after both the last day and the last closed month.
        /// </summary>
        private DateTime DonnerDateCouranteCaisse()
        {
            var businessResultJourneeCaisseUIService = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteId);
            this.CheckBusinessResult(businessResultJourneeCaisseUIService);

            // When closing, the date is the open day's own date, whatever the working date is.
            if (businessResultJourneeCaisseUIService.Value != null && businessResultJourneeCaisseUIService.Value.EstOuverte)
            {
                return businessResultJourneeCaisseUIService.Value.Dt;
            }

            DateTime date = UIContext<InfosDossierUIContext>.DefaultContext.DateTravail;

            if (businessResultJourneeCaisseUIService.Value != null)
            {
                // Moves the date to the day after the last day when that is on or after the
                // working date. For example, last day 10 March: working date 9 March gives 11
                // March, and working date 15 March stays 15 March.
                if (DateHelper.IsGreaterThanOrEqualTo(businessResultJourneeCaisseUIService.Value.Dt.AddDays(1), date, DateComparisonType.Day))
                {
                    date = businessResultJourneeCaisseUIService.Value.Dt.AddDays(1);
                }
            }

            // on regarde s'il y a des cloture ultérieure à la date de travail pour la caisse concernée
            var businessResultDernierMois = ServiceProviderHelper<ICaisseService>.Instance.ChargerMoisDerniereClotureParSiteId(SiteId);
            // A failed load of the last closed month keeps the date computed so far.
            if (!this.CheckBusinessResult(businessResultDernierMois))
            {
                return date;
            }

            DateTime? dtDernierMois = businessResultDernierMois.Value;

            // A date that falls inside an already closed month moves to the day after that month's
            // date; for example, 15 March with a last closure of 31 March gives 1 April.
            if (dtDernierMois.HasValue && DateHelper.IsLessThanOrEqualTo(date, dtDernierMois.Value, DateComparisonType.Day))
            {
                date = dtDernierMois.Value.AddDays(1);
            }

            return date;
        }

        #endregion méthodes privées

        #endregion

        #region Implémentation de ListModule

        /// <summary>
        /// An empty code for creation, modification and deletion means this list names no right for
        /// those actions.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return String.Empty; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return String.Empty; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return String.Empty; }
        }

        #endregion

        #region Propriétés de l'objet

        /// <summary>
        /// Contient la propriété Date
        /// </summary>
        public DateTime Date
        {
            // Set at initialisation and on each site change; it is used as the day's date, the
            // amount date and the movement date.
            get { return GetValue<DateTime>(DateProperty); }
            set { SetValue<DateTime>(DateProperty, value); }
        }

        /// <summary>
        /// Contient la propriété Site
        /// </summary>
        public Guid SiteId
        {
            // Changing it raises SiteIdProperty_Changed, which recomputes Date and reloads the
            // rows.
            get { return GetValue<Guid>(SiteIdProperty); }
            set { SetValue<Guid>(SiteIdProperty, value); }
        }

        /// <summary>
        /// Obtient la visibilité des éléments liés au TPV réseau
        /// </summary>
        public Visibility TPVReseauVisibilite
        {
            get 
            {
                // Same condition as the automatic site selection: network items are shown only on
                // a central site with the network module.
                return UIContext<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau && UIContext<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral 
                    ? Visibility.Visible 
                    : Visibility.Collapsed; 
            }
        }

        /// <summary>
        /// Contient la propriété EstOuverte
        /// </summary>
        public bool EstEnOuverture
        {
            // True means the dialog opens a register and false means it closes one; the lookup
            // filters and error messages depend on it.
            get { return GetValue<bool>(EstEnOuvertureProperty); }
            set { SetValue<bool>(EstEnOuvertureProperty, value); }
        }

        /// <summary>
        /// Contient la propriete de session
        /// </summary>
        public ModuleApplicatifSession Session
        {
            // Plain field access with no side effects; the command sets it and FermerSession reads
            // it.
            get { return _session; }

            set { _session = value; }
        }

        /// <summary>
        /// Obtient le contexte journal
        /// </summary>
        internal ContexteJournal ContexteJournal
        {
            get
            {
                // Built once on the first read, from the folder context and the client context.
                if (_contexteJournal == null)
                {
                    _contexteJournal = JournalUIRules.DonnerContexteJournal(UIContext<InfosDossierUIContext>.DefaultContext, ClientContext.Current);

                    // Captures SiteId at the first read; the site code is added only when the site
                    // load succeeds and returns a site.
                    _contexteJournal.SiteId = SiteId;

                    var businessResult = InstanceFor<SiteUIService>().DonnerElement(_contexteJournal.SiteId);
                    if (CheckBusinessResult(businessResult))
                    {
                        if (businessResult.Value != null)
                        {
                            _contexteJournal.CodeSite = businessResult.Value.Code;
                        }
                    }

                    // The company is taken from the current row only when that row and its company
                    // Id exist; otherwise the context has no company.
                    if (this.CurrentItems != null && this.CurrentItems.CurrentItem != null && this.CurrentItems.CurrentItem.JourneeCaisseSociete != null && !GuidHelper.IsNullOrEmpty(this.CurrentItems.CurrentItem.JourneeCaisseSociete.SocieteId))
                    {
                        _contexteJournal.SocieteId = this.CurrentItems.CurrentItem.JourneeCaisseSociete.SocieteId;

                        var businessResultSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(_contexteJournal.SocieteId);
                        // The company code is set only when the company and its folder load and
                        // the folder code is not empty.
                        if (businessResultSociete.IsSuccess && businessResultSociete.Value != null && businessResultSociete.Value.Dossier != null && !businessResultSociete.Value.Dossier.Code.IsNullOrEmpty())
                        {
                            _contexteJournal.CodeSociete = businessResultSociete.Value.Dossier.Code;
                        }
                    }
                }

                return _contexteJournal;
            }
        }

        #endregion
    }
}
