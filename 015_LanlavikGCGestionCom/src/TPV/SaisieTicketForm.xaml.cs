/*
 * Runs a point-of-sale ticket entry window. When the form receives its parameter, it checks that
 * an open till is free and picks the till site, or takes it from the dossier. It then creates a
 * module for that site, opens a till session, and runs a chain of checks: printer, currency, till
 * settings, working date, salespeople, counters and the VAT situation. Only after these does it
 * identify the operator and start a new ticket. Any failed check shows a message and closes the
 * modal, while business errors build up in one BusinessResult that the module reports at the end.
 * The module is the shared state: it asks the form to focus entry boxes, and the box handlers
 * toggle its numeric-pad visibility, while a one-shot timer pushes typed values to their bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Protection;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Touch;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Fenêtre de saisie d'un ticket de caisse.
    /// </summary>
    [UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.Launch, "proxy utilisé pour le TPV")]
    public partial class SaisieTicketForm : UIFormGC
    {
        #region ProxyCaisse

        /// <summary>
        /// The getter returns a constant, so the hosting window is never treated as transparent for
        /// this form.
        /// </summary>
        public override bool TransparentHost
        {
            get { return false; }
        }
        #endregion

        #region proprietés

        /// <summary>
        ///     Instancie le module et l'attache à la vue
        /// </summary>
        private void InitializeModule(Guid siteId)
        {
            // A new module is created on every call and replaces the previous one in
            // InternalModule. In the network branch of ChoisirSiteCaisse this happens once per
            // lookup attempt, so each retry gets a fresh module with its own FocusSurZone
            // subscription.
            Module = UIModuleFactory.CreateModule<SaisieTicketModule>(new TPVModuleOption("TPVModuleOption", true) { SiteId = siteId });
            // Lets the module ask for keyboard focus on a named entry zone; Module_FocusSurZone
            // maps the zone to a text box.
            Module.FocusSurZone += Module_FocusSurZone;
        }

        /// <summary>
        /// Typed view over the base class's InternalModule. It stays null until InitializeModule
        /// runs, which is why Closing and the end of ParamChanged test it before use.
        /// </summary>
        public SaisieTicketModule Module
        {
            get { return (SaisieTicketModule)InternalModule; }
            set { InternalModule = value; }
        }
        #endregion

        public SaisieTicketForm()
        {
            InitializeComponent();
            // A WinForms timer is created disabled. ExtendedTextBox_KeyUp restarts it and
            // timer_Tick stops it at once, so it works as a one-shot debounce rather than a
            // periodic tick.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = IntervalTempsRecalcul;
            timer.Tick += timer_Tick;
            Loaded += SaisieTicketForm_Loaded;
            // The whole start-up sequence (session, checks, first ticket) hangs on ParamChanged,
            // not on Loaded, because it needs the parameter passed to the form.
            ParamChanged += SaisieTicketForm_ParamChanged;
            Closed += SaisieTicketForm_Closed;
            Closing += SaisieTicketForm_Closing;
        }

        #region évènements

        /// <summary>
        /// À la fermeture, libère l'afficheur et ferme la session de caisse.
        /// </summary>
        private void SaisieTicketForm_Closing(object sender, CancelEventArgs e)
        {
            // The module is null when ParamChanged closed the form before any module was created,
            // for example when no till was available; the display release and session close are
            // then skipped.
            if (Module != null)
            {
                // The customer display is released before the session is closed, both while the
                // window can still cancel closing.
                Module.DisposeManagerAfficheur();
                Module.FermerSession();
            }
        }

        /// <summary>
        /// Pushes the focused element's current text into its bound source, so module values that
        /// depend on it can refresh without waiting for focus to leave the box.
        /// </summary>
        private static void Maj()
        {
            BindingHelper.UpdateSourceFromFocusedElement();
        }

        public void FermerModale()
        {
            Close();
        }

        private void Module_FocusSurZone(object sender, FocusEventArgs e)
        {
            ExtendedTextBox textBox = null;
            // Quantity, unit price, discount and amount boxes get their whole text selected so the
            // next keystroke replaces it. The product box only receives focus, and any other zone
            // leaves focus where it is.
            switch (e.Zone)
            {
                case TPVCst.ZoneFocusEnum.Quantite:
                    textBox = xETBQte;
                    xETBQte.SelectAll();
                    break;
                case TPVCst.ZoneFocusEnum.PrixUnitaire:
                    textBox = xETBPrixU;
                    xETBPrixU.SelectAll();
                    break;
                case TPVCst.ZoneFocusEnum.Remise:
                    textBox = xETBRemise;
                    xETBRemise.SelectAll();
                    break;
                case TPVCst.ZoneFocusEnum.MontantHT:
                    textBox = xETBMontant;
                    xETBMontant.SelectAll();
                    break;
                case TPVCst.ZoneFocusEnum.ProduitStock:
                    textBox = xETBProduitStock;
                    break;
                default:
                    break;
            }

            if (textBox != null)
            {
                // Focus is queued on the dispatcher at Input priority instead of being set inside
                // the module's event, so it runs after the current processing has finished.
                Dispatcher.BeginInvoke(new Action(() => textBox.Focus()), System.Windows.Threading.DispatcherPriority.Input);
            }
        }
        #endregion

        #region Timer

        /// <summary>
        /// With 1000 ms, Maj runs one second after the last qualifying key-up. A key pressed at 600
        /// ms stops the timer and restarts the full second.
        /// </summary>
        private const int IntervalTempsRecalcul = 1000; // Mise à jour des totaux au bout de xx ms
        private System.Windows.Forms.Timer timer;

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each burst of typing produce a single Maj call.
            this.timer.Stop();
            Maj();
        }

        private void SaisieTicketForm_Closed(object sender, EventArgs e)
        {
            // arrêter le timer si il est en cours
            if (timer != null)
            {
                // The timer is disposed and the field cleared after the window closes. The
                // on-screen keyboard is then minimized so it does not stay up without the form.
                this.timer.Dispose();
            }
            timer = null;

            VisualKeyBoardHelper.Minimize();
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Returns the till site id and leaves Module set with a session when opening succeeds. On
        /// a network central site the user picks a till in a touch lookup, otherwise the dossier's
        /// own site is used. Guid.Empty comes back only when the lookup is dismissed without a Yes.
        /// </summary>
        private Guid ChoisirSiteCaisse()
        {
            BusinessResult result = new BusinessResult();

            Guid siteCaisseId;

            // Only a dossier with the network TPV module, running on a central site, lets the user
            // choose among several tills.
            if (InfosDossierUIContext.DefaultContext.PossedeModuleTPVReseau && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                bool CaisseSelectionnee = false;
                DialogResult resultLookup;

                // Affichage lookup sites caisse
                var lookupSiteCaisse = new LookupHelper()
                {
                    KindId = "GC.GestionCom.SiteCaisseTPVReseauTPV",
                    IsMultiSelection = false,
                };
                lookupSiteCaisse.SetPresenter(UITouchPresenter.Instance);
                // The Initialize handler restricts the lookup to open tills not already in use
                // each time the lookup loads.
                SiteCaisseTPVLookupModule.LookupEvents[lookupSiteCaisse].Initialize += LookupSitesCaisse_Initialize;

                // The loop shows the lookup again after each failed session opening. It ends on a
                // successful session (break) or when the lookup returns anything other than Yes.
                do
                {
                    resultLookup = lookupSiteCaisse.ShowDialog();
                    if (resultLookup == DialogResult.Yes)
                    {
                        // The lookup is single-selection, so the first selected key is the chosen
                        // site.
                        siteCaisseId = (lookupSiteCaisse.SelectedKeys as IList<Guid>).FirstOrDefault();

                        // Initialiser Module
                        InitializeModule(siteCaisseId);

                        //on ouvre la session sur le site caisse sélectionné
                        var sessionResult = TPVUIRules.OuvrirSessionTPV(ClientContext.Current.AuthenticatedUser.Id, siteCaisseId, Module.ContexteJournal, Module);
                        result.Merge(sessionResult);
                        // HasViolations is read on the accumulated result, not only on this
                        // attempt's session result.
                        if (!result.HasViolations())
                        {
                            CaisseSelectionnee = true;
                            // Pose la session dans le module
                            Module.Session = sessionResult.Value;
                        }
                        else
                        {
                            Module.CheckBusinessResult(result);
                            // Only the 'module already used on site' error kind is removed after
                            // showing the violations, so picking another site starts without that
                            // violation in the accumulated result.
                            result.Clear(BusinessErrorKindsCommon.Protection2013.ErreurModuleUtiliseSurSite);
                        }
                    }
                    else
                    {
                        siteCaisseId = Guid.Empty;
                    }
                    if (CaisseSelectionnee)
                    {
                        break;
                    }

                } while (resultLookup == DialogResult.Yes);
            }
            else
            {
                // Outside network mode the working site of the dossier is used directly, and no
                // lookup is shown.
                siteCaisseId = InfosDossierUIContext.DefaultContext.SiteId;

                // Initialiser Module
                InitializeModule(siteCaisseId);

                //on ouvre la session sur le site caisse sélectionné
                var sessionResult = TPVUIRules.OuvrirSessionTPV(ClientContext.Current.AuthenticatedUser.Id, siteCaisseId, Module.ContexteJournal, Module);
                result.Merge(sessionResult);
                // The session is stored only when CheckBusinessResult accepts the result. The site
                // id is returned whether or not the session opened, since the caller tests only
                // for an empty id.
                if (Module.CheckBusinessResult(result))
                {
                    Module.Session = sessionResult.Value;
                }
            }
            return siteCaisseId;
        }

        /// <summary>
        /// Start-up sequence run when the form's parameter arrives. Each stage either continues or
        /// shows a message and closes the modal. Errors that do not stop the flow are merged into
        /// result and shown once by Module.CheckBusinessResult at the end, except where an early
        /// return skips that call.
        /// </summary>
        private void SaisieTicketForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The hosting window is fixed to NoResize before any dialog opens.
            Window.GetWindow(xFormSaisieTicket).ResizeMode = ResizeMode.NoResize;

            // vérifier s'il il y a des caisses disponibles
            SiteCaisseOuvertureClotureFiltre filtre = new SiteCaisseOuvertureClotureFiltre
            {
                EstCaisseOuverte = true,
                EstFiltreSurCaisseNonUtilisee = true,
                EstCaisseSurSD = false
            };
            List<string> listeSiteCaissesDisponibles;
            // The service is asked whether a till exists that is open, not in use and not flagged
            // on SD, for this user, site and central-site flag. The out list feeds the message
            // shown when none is available.
            BusinessResult<bool> resultatCaisseDispo = ServiceProviderHelper<ICaisseService>.Instance.ExisteCaisseDisponible(filtre,
                InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral,
                InfosDossierUIContext.DefaultContext.SiteId,
                ClientContext.Current.AuthenticatedUser.Id,
                out listeSiteCaissesDisponibles);

            // A service failure and a plain 'no till' answer give different messages. Both close
            // the modal and return before any module exists, so Module stays null.
            if (!resultatCaisseDispo.IsSuccess)
            {
                resultatCaisseDispo.ShowViolations();
                FermerModale();
                return;
            }

            if (!resultatCaisseDispo.Value)
            {
                TPVUIRules.AfficherErreurAucuneCaisseDispo("GestionCom.TPV.SaisieTicketForm.AucuneCaisseOuverte", listeSiteCaissesDisponibles);
                FermerModale();
                return;
            }

            // A cancelled lookup yields an empty id and may leave Module null; both cases are
            // handled further down by the 'no site' message and the final null check.
            Guid siteCaisseId = ChoisirSiteCaisse();

            BusinessResult result = new BusinessResult();

            // On quitte la modale si le site de caisse n'est pas trouvé
            if (!siteCaisseId.IsNullOrEmpty())
            {
                // Printer availability is only merged, not tested here. Its violations stop the
                // later stages through result.IsSuccess and surface in the final
                // CheckBusinessResult.
                result.Merge(ChoixNomImprimanteTPVUIRules.VerifierDisponibiliteImprimante());

                // The currency check shows its own violations and returns at once. This skips the
                // final CheckBusinessResult, so anything merged just before, such as the printer
                // check, is not reported.
                var resultDevise = TPVUIRules.ControlerParametrageDevise(Module.DeviseCourante);
                if (!resultDevise.IsSuccess)
                {
                    resultDevise.ShowViolations();

                    SaisieTicketFormProxy.Instance.FermerModale();
                    return;
                }

                // Chargement de la liste des produits préf.
                Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels.ProduitsPreferentielsModule produitsPreferentielsModule = Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels.ProduitsPreferentielsModule>(Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels.ProduitsPreferentielsModule.Description);
                produitsPreferentielsModule.Chargement(Module, siteCaisseId);
                xProduitsPrefControl.DataContext = produitsPreferentielsModule;

                var resultParamGenCaisse = Module.TPVDataProvider.ParamGenCaisseUIService.DonnerElementParSiteId(siteCaisseId);
                result.Merge(resultParamGenCaisse);

                // Till general settings must exist for the site; a failed call or a null value
                // ends with the AucunParamGenCaisse message.
                if (resultParamGenCaisse.Value != null && resultParamGenCaisse.IsSuccess)
                {
                    var resultJourneeCaisse = Module.TPVDataProvider.JourneeCaisseUIService.DonnerElementParSiteId(siteCaisseId);
                    result.Merge(resultJourneeCaisse);
                    
                    // Ctrl sur la date de travail à la place de ctrl sur la date de travail paramétrée où il y a un premier ticket car :
                    // Problème de performance de chargement de la listview des TPVJournee car chargement de toutes les lignes documents associées.
                    if (result.IsSuccess && resultJourneeCaisse.Value.Dt == InfosDossierUIContext.DefaultContext.DateTravail)
                    {
                        // Charger les vendeurs de l'entreprise :
                        var resultListeVendeur = Module.TiersDataProvider.VendeurUIService.DonnerListeVisible();
                        result.Merge(resultListeVendeur);

                        // At least one visible salesperson is needed; an empty or failed list
                        // gives the AucunVendeur message.
                        if (result.IsSuccess && !resultListeVendeur.Value.IsNullOrEmpty())
                        {
                            var listeVendeur = resultListeVendeur.Value.ToList();
                            DialogResult resultSaisieIden = DialogResult.Yes;
                            ParamIdentificationUI paramIdentification;

                            //Debut - Ticket 276313 - Reflex génère un dump si plus de 3 documents ouvert en même temps 
                            //On verifie si on a déjà 4 docs d'ouvert, pour éviter un GrandTraitement, sinon 
                            // On prévient l'utilisateur qu'il a une fiche grand traitement déjà ouverte.
                            bool isGrandTraitement = true;
                            // When the open-forms check fails, the modal closes and
                            // isGrandTraitement turns false. Every later stage tests that flag, so
                            // nothing else runs.
                            if (result.IsSuccess && !DocumentInteropServiceProxy.Instance.VerifNbFichesMDIOuvertesAvantGrosTraitement())
                            {
                                SaisieTicketFormProxy.Instance.FermerModale();
                                isGrandTraitement = false;
                            }
                            //Fin - Ticket 276313

                            bool isParamCompteur = true;
                            List<Collaborateur> listeCollaborateur = null;
                            if (isGrandTraitement)
                            {
                                // Rechercher des compteurs pour l'entreprise selectionnée, pour le site de caisse et la date de travail
                                BusinessResult result2;

                                // Chargement de la liste des collaborateurs :
                                listeCollaborateur = Module.TiersDataProvider.CollaborateurUIService.ChargerListeUtilisateursTPV(out result2);
                                result.Merge(result2);

                                var resultSite = Module.TPVDataProvider.SiteUIService.DonnerElement(siteCaisseId);
                                result.Merge(resultSite);

                                //Recherche des compteurs paramétrable pour chaque emetteur/facturant
                                foreach (var journeeCaisseSociete in resultJourneeCaisse.Value.ListeJourneeCaisseSociete)
                                {
                                    var resultEntrepriseFacturante = this.Module.TPVDataProvider.EntrepriseFacturanteUIService.DonnerElement(journeeCaisseSociete.SocieteId);
                                    result.Merge(resultEntrepriseFacturante);
                                    if (result.IsSuccess && resultEntrepriseFacturante.Value != null)
                                    {
                                        //recherche des compteurs pour chaque facturant/emetteur, car ils peuvent etre sur des sociétés differentes
                                        var resultCompteur = DocumentInteropServiceProxy.Instance.EstCompteursSaisieTicketParametresSocieteSiteDate(resultEntrepriseFacturante.Value.Dossier.Code,
                                                                                                                                                      resultSite.Value.Code,
                                                                                                                                                      resultJourneeCaisse.Value.Dt,
                                                                                                                                                      out BusinessResult resultVerifCompteurs);
                                        isParamCompteur = resultCompteur;
                                        if (!isParamCompteur)
                                        {
                                            break;
                                        }
                                        // The counter check's own result is merged only when
                                        // counters exist, since the loop has already exited
                                        // otherwise.
                                        result.Merge(resultVerifCompteurs);
                                    }
                                }
                            }

                            // Missing counters are reported only when no other error is pending;
                            // otherwise the final CheckBusinessResult shows those errors instead.
                            if (result.IsSuccess && isGrandTraitement && !isParamCompteur)
                            {
                                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.CompteursNonParametres"), MessageBoxButton.OK);
                                SaisieTicketFormProxy.Instance.FermerModale();
                                isGrandTraitement = false;
                            }

                            bool isParamVenteDirecte = true;
                            if (result.IsSuccess && isGrandTraitement)
                            {
                                BusinessResult result3;
                                // The VAT situation for direct sales must be set up; when it is
                                // missing, a message is shown and the modal closes.
                                isParamVenteDirecte = DocumentInteropServiceProxy.Instance.EstSituationTvaVenteDirecteParametree(out result3);

                                result.Merge(result3);

                                if (result.IsSuccess && !isParamVenteDirecte)
                                {
                                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.SituationTVAVenteDirecteNonParametree"), MessageBoxButton.OK);
                                    SaisieTicketFormProxy.Instance.FermerModale();
                                    isGrandTraitement = false;
                                }
                            }
                            if (result.IsSuccess && isGrandTraitement && isParamCompteur)
                            {
                                Collaborateur collab = null;
                                // Exactly one collaborator is used as is. Any other count, zero
                                // included, gets a placeholder whose empty Mdp does not by itself
                                // force the dialog.
                                if (listeCollaborateur.Count == 1)
                                {
                                    //si un seul collab "mappé", on récupère les infos publiques
                                    collab = listeCollaborateur[0];
                                }
                                else
                                {
                                    //sinon, on met les infos qui vont forcer la saisie manuelle
                                    collab = new Collaborateur { Mdp = "" };
                                }

                                // Tracing the condition: one collaborator without a password and
                                // one company skips the dialog. One collaborator with a password,
                                // two collaborators, or two companies opens it. Zero collaborators
                                // with one company also skips it, using the placeholder's Id and
                                // Code.
                                if ((listeCollaborateur.Count > 1 || resultJourneeCaisse.Value.ListeJourneeCaisseSociete.Count > 1 || collab.Mdp.Length > 0) && result.IsSuccess)
                                {
                                    //Récupérer les infos du collab/emetteur/vendeur si la saisie est passée par un ticket resto avec la souris
                                    if (e.Param != null && e.Param is ParamIdentificationUI)
                                    {
                                        paramIdentification = (ParamIdentificationUI)e.Param;
                                        if (paramIdentification.SiteId.IsNullOrEmpty())
                                        {
                                            throw new System.InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);
                                        }
                                        resultSaisieIden = DialogResult.Yes;
                                    }
                                    else
                                    {
                                        paramIdentification = new ParamIdentificationUI();

                                        paramIdentification.SiteId = siteCaisseId;

                                        // The identification dialog receives the till site and
                                        // offers OK/Cancel; its result decides below whether a
                                        // ticket is created.
                                        resultSaisieIden = SaisieIdentificationTPVFormProxy.Instance.ShowDialog(paramIdentification, Lanlavik.Windows.Host.DialogHostButton.OkCancel);
                                        VisualKeyBoardHelper.Minimize();
                                    }
                                }
                                else
                                {
                                    // Recupère les infos publiques du collaborateur pour eviter une saisie manuelle
                                    paramIdentification = new ParamIdentificationUI();
                                    paramIdentification.Id = collab.Id;
                                    paramIdentification.Code = collab.Code;
                                    
                                    // The domain's own company is preferred when it belongs to the
                                    // till day's companies; otherwise the first company of the
                                    // till day is taken.
                                    var societeId = Module.InstanceFor<InfosDomaineUIService>(InfosDomaineUIService.DefaultDescription).DonnerElement(out var result4).SocieteId;
                                    result.Merge(result4);

                                    // - On recupère directement la premiere entreprise facturante.
                                    // - Si un emetteur est paramétré par default on le prend en compte.
                                    if (resultJourneeCaisse.Value.ListeJourneeCaisseSociete.Any(c => c.SocieteId.IsEqual(societeId)))
                                    {
                                        paramIdentification.SocieteId = societeId;
                                    }
                                    else
                                    {
                                        paramIdentification.SocieteId = resultJourneeCaisse.Value.ListeJourneeCaisseSociete[0].SocieteId;
                                    }

                                    //Choix du vendeur si la saisie s'est faite sur un ticket resto avec la souris
                                    if (listeVendeur.Count > 1)
                                    {
                                        var vendeurLookup = LookupHelper.CreateHelper();
                                        vendeurLookup.KindId = "GC.GestionCom.VendeurTPV";
                                        vendeurLookup.SetPresenter(UITouchPresenter.Instance);
                                        var listeResVendeur = vendeurLookup.Show();
                                        if (listeResVendeur.Count > 0)
                                        {
                                            BusinessResult resultVendeur;
                                            // The selected key is turned into a Guid through its
                                            // string form and reloaded to get the salesperson's
                                            // Id.
                                            paramIdentification.VendeurId = Module.TiersDataProvider.VendeurUIService.DonnerElement(new Guid(listeResVendeur[0].ToString()), out resultVendeur).Id;
                                            result.Merge(resultVendeur);

                                        }
                                        else
                                        {
                                            resultSaisieIden = DialogResult.No;
                                        }
                                    }
                                    else
                                    {
                                        paramIdentification.VendeurId = listeVendeur[0].Id;
                                    }
                                }

                                //Continuer systématiquement si mode Tpv-Resto
                                if (resultSaisieIden == DialogResult.Yes)
                                {
                                    // Action commerciale
                                    Guid? actionCommercialeId = null;
                                    // A commercial action is asked for only when the till settings
                                    // require it and at least one action exists. It is kept only
                                    // when exactly one is selected; otherwise the ticket gets
                                    // none.
                                    if (resultParamGenCaisse.Value.AffecterActComSurTicket)
                                    {
                                        var actionCommerciales = Module.InstanceFor<ActionCommercialeListeUIService>(ActionCommercialeListeUIService.DefaultDescription).DonnerListe();
                                        if (actionCommerciales.Value != null && actionCommerciales.Value.Any())
                                        {
                                            var lookupHelper = new LookupHelper
                                            {
                                                KindId = "GC.GestionCom.ActionCommercialeTPV"
                                            };
                                            lookupHelper.SetPresenter(UITouchPresenter.Instance);
                                            if (lookupHelper.ShowDialog() == DialogResult.Yes && lookupHelper.SelectedKeys != null)
                                            {
                                                if (lookupHelper.SelectedKeys.Count == 1)
                                                {
                                                    actionCommercialeId = (Guid?)lookupHelper.SelectedKeys[0];
                                                }
                                            }
                                        }
                                    }

                                    // The action and site are set on the module before
                                    // InitialiserSaisie, and the ticket is created only after that
                                    // initialisation.
                                    Module.ActionCommercialePeriodeId = actionCommercialeId;
                                    Module.SiteCaisseId = siteCaisseId;
                                    Module.InitialiserSaisie();

                                    Module.CreationNouveauTicket(paramIdentification);
                                }
                                else
                                {
                                    SaisieTicketFormProxy.Instance.FermerModale();
                                }
                            }
                        }
                        else
                        {
                            // pas de vendeur disponible
                            DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.AucunVendeur"), MessageBoxButton.OK);
                            SaisieTicketFormProxy.Instance.FermerModale();
                        }
                    }
                    else
                    {
                        // Date de la journee de caisse incorrecte par rapport à la date de travail
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.DateIncorrecte",
                                                                                        resultJourneeCaisse.Value.Dt.ToShortDateString()),
                                              MessageBoxButton.OK);
                        SaisieTicketFormProxy.Instance.FermerModale();
                    }
                }
                else
                {
                    // Parametrage du paramGenCaisse non trouvé
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.AucunParamGenCaisse"), MessageBoxButton.OK);
                    SaisieTicketFormProxy.Instance.FermerModale();
                }

            }
            else
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.AucunSite"), MessageBoxButton.OK);
                SaisieTicketFormProxy.Instance.FermerModale();
            }

            // The module can be null here when the lookup was cancelled before any module was
            // created, so the accumulated result is shown only through an existing module.
            if (Module != null)
            {
                Module.CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// Forces the site lookup filter to open, unused tills whenever the lookup initialises,
        /// matching the availability test done in ParamChanged.
        /// </summary>
        private void LookupSitesCaisse_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<SiteCaisseOuvertureClotureFiltre> e)
        {
            e.Params.EstCaisseOuverte = true;
            e.Params.EstFiltreSurCaisseNonUtilisee = true;
        }

        #endregion

        #region Ecouteurs

        private void SaisieTicketForm_Loaded(object sender, RoutedEventArgs e)
        {
            // The information group box starts collapsed when the window loads.
            xETGBInformations.Visibility = Visibility.Collapsed;
        }

        // Dans le cas de la saisie depuis la souris, on scrolle automatiquement vers le dernier et le dernier est l article selectionné.
        private void ListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Brings the list's current item into view after each selection change, so the chosen
            // line stays visible.
            xListViewDetails.ScrollIntoView(xListViewDetails.Items.CurrentItem);
        }

        // Affichage du pave num
        private void ExtendedTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only boxes whose override right type is not None swap the information panel for the
            // numeric pad. The quantity box also shows the numpad button.
            if (FunctionManager.GetOverrideRightType(sender as ExtendedTextBox) != RightType.None)
            {
                Module.ETGBInfosVisibility = System.Windows.Visibility.Collapsed;
                Module.ETGBPaveNumVisibility = System.Windows.Visibility.Visible;

                if ((sender as ExtendedTextBox).Name.Equals(xETBQte.Name))
                {
                    Module.NumPadButtonVisibility = System.Windows.Visibility.Visible;
                }
            }
        }

        // Masquage du pave num
        private void ExtendedTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus restores the information panel whatever the box's rights are. Boxes are
            // told apart by their Name, and only the quantity box hides the numpad button again.
            Module.ETGBInfosVisibility = System.Windows.Visibility.Visible;
            Module.ETGBPaveNumVisibility = System.Windows.Visibility.Collapsed;
            if ((sender as ExtendedTextBox).Name.Equals(xETBQte.Name))
            {
                Module.NumPadButtonVisibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        ///     Lance un timer, pour recalculer le montant après que la saisie soit terminée (~1000ms après)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtendedTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key-up stops the countdown, and it restarts only for text that can be pushed.
            // '12,' or '-' leave it stopped, while '12,5' starts it so Maj runs one second later.
            // Return never starts it.
            timer.Stop();
            if (
                !string.IsNullOrEmpty((sender as ExtendedTextBox).Text)
                && (!string.Equals((sender as ExtendedTextBox).Text, "-"))
                && !((sender as ExtendedTextBox).Text).EndsWith(",", StringComparison.CurrentCulture)
                && e.Key != Key.Return)
            {
                this.timer.Start();
            }
        }

        /// <summary>
        /// Déclenchement de la recherche article lors de l appuie de la touche entrée ou bien la touche F4 (associée au bouton rechercher produits)
        /// </summary>
        private void xETBProduitStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Return searches only when the box has text, while F4 searches even when it is empty.
            if ((e.Key == Key.Return && !string.IsNullOrEmpty(xETBProduitStock.Text)) || e.Key == Key.F4)
            {
                // The search by code must run before MiseAJourRechercheProduitEffectuee, which
                // relies on the data it sets.
                Module.AffecterProduitRecherchePourCode(xETBProduitStock.Text);

                // A faire après la recherche sur le code barre car la donnée est utilisée
                Module.MiseAJourRechercheProduitEffectuee(true);

                // When no product matches, the key is marked handled and the catalogue opens
                // instead.
                if (Module.DonnerProduitRecherche() == null)
                {
                    e.Handled = true;
                    Module.OuvrirCatalogue();
                }
                else
                {
                    var IsAttentePoidsBalance = false;
                    // Only a multifunction scale can open the weight-wait modal; in any other mode
                    // the flag stays false.
                    if (Module.ModeFonctionnementBalance == ModeFonctionnementBalanceEnum.Multifonctionnel)
                    {
                        IsAttentePoidsBalance = Module.OuvertureModaleAttentePoidsDepuisVisuel();
                    }

                    //si on attend pas de modale, car déjà en attente d'union
                    if (!IsAttentePoidsBalance)
                    {
                        // Two Tab keystrokes move focus two fields forward from the product box,
                        // done only when no weight modal was opened.
                        NumPadKeyBoardHelper.WriteKey(VirtualKeyCode.TAB);
                        NumPadKeyBoardHelper.WriteKey(VirtualKeyCode.TAB);
                    }
                }
            }
        }
        #endregion

        private void xlkSocieteCaisse_Showing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Changing the till company is refused once the current ticket has at least one detail
            // line, and a warning explains why.
            if (Module.CurrentItem.Details.Any())
            {
                e.Cancel = true;
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.ModificationSocieteImpossible"), MessageBoxButton.OK);
            }
        }

        // Ouvre la liste listant les caractéristiques du produit sélectionné
        private void xRBtnAfficherCarac_Checked(object sender, RoutedEventArgs e)
        {
            // The shared list view button is pointed at the characteristics list of the selected
            // product.
            xListViewButton.AttachedListViewObject = xCaracteristiquesControl.xExtendedListViewListeValeurCarac;
        }

        // Ouvre la liste listant les produits préf. car bouton de droite cliqué
        private void xRBtnAfficherProdPref_Checked(object sender, RoutedEventArgs e)
        {
            // The same button is pointed at the preferred-products list, replacing the
            // characteristics list attached by the other radio button.
            xListViewButton.AttachedListViewObject = xProduitsPrefControl.PontListView;
        }

    }
}
