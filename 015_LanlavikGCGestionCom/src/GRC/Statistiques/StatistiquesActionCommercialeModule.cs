/*
 * Runs a statistics screen for commercial actions. The user picks actions on a selection tab, and
 * the result command then loads those actions, the contacts of their periods, the documents linked
 * to them, and the clients and products involved. It fills four result tabs from that data:
 * summary, documents, clients and articles. The load stores its results in private fields that the
 * Calculer methods read afterwards, so those methods only give meaningful output after a
 * successful load. EstAfficheSelection switches between the selection and result views, and
 * several visibility properties derive from it. Window layout is saved and restored through the
 * manager's format-state events, while printing and export go through the settable
 * StatistiqueActionCommerciale property.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Impressions;
using Lanlavik.GC.GestionCom.Balance.StatistiquesArticles;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale;
using Lanlavik.GC.GestionCom.Impressions;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
    /// <summary>
    /// Module view over an ActionCommercialeStatistiquesUI entity. All property and command
    /// descriptors are static and are created once in the static constructor.
    /// </summary>
    public class StatistiquesActionCommercialeModule : UICustomModule<ActionCommercialeStatistiquesUI>
    {
        #region Références View

        /// <summary>
        /// Entity instance descriptor. Its SetDefaultValues event is hooked so every new entity
        /// starts with its five child entities.
        /// </summary>
        public static readonly EntityInstanceProperty<ActionCommercialeStatistiquesUI, StatistiquesActionCommercialeModule> ActionCommercialeStatistiquesUIViewInstance;
        /// <summary>
        /// Reference descriptors expose each child entity (summary, documents, clients, articles,
        /// selection) as its own view type, reached through the typed getters further down.
        /// </summary>
        public static readonly EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView> StatistiquesSyntheseUIProperty;
        public static readonly EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeStatistiquesDocumentsUI, ActionCommercialeStatistiquesDocumentsUIView> StatistiquesDocumentUIProperty;
        public static readonly EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeStatistiquesClientsUI, ActionCommercialeStatistiquesClientsUIView> StatistiquesClientsUIProperty;
        public static readonly EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeStatistiquesArticlesUI, ActionCommercialeStatistiquesArticlesUIView> StatistiquesArticlesUIProperty;
        public static readonly EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView> OngletSelectionProperty;

        /// <summary>
        /// Defaults to true in the static constructor, so the screen opens on the selection view.
        /// </summary>
        public static readonly ViewValueProperty<StatistiquesActionCommercialeModule, bool> EstAfficheSelectionProperty;
        /// <summary>
        /// Tab flags. They are only read here, combined with EstAfficheSelection in the
        /// VisibiliteModifier…Command properties.
        /// </summary>
        public static readonly ViewValueProperty<StatistiquesActionCommercialeModule, bool> OngletDocumentSelectionneProperty;
        public static readonly ViewValueProperty<StatistiquesActionCommercialeModule, bool> OngletClientSelectionneProperty;
        public static readonly ViewValueProperty<StatistiquesActionCommercialeModule, bool> OngletSyntheseSelectionneProperty;
        public static readonly ViewValueProperty<StatistiquesActionCommercialeModule, bool> OngletArticleSelectionneProperty;

        /// <summary>
        /// Command descriptors. Each one is wired to static Execute handlers, and some also to
        /// CanExecute handlers, that forward to the instance through e.EntityView.
        /// </summary>
        public static readonly ViewCommandProperty<StatistiquesActionCommercialeModule> AfficherSelectionCommandProperty;
        public static readonly ViewCommandProperty<StatistiquesActionCommercialeModule> AfficherResultatCommandProperty;
        public static readonly ViewCommandProperty<StatistiquesActionCommercialeModule> ImprimerCommandProperty;
        public static readonly ViewCommandProperty<StatistiquesActionCommercialeModule> ExporterPressePapierCommandProperty;
        public static readonly ViewCommandProperty<StatistiquesActionCommercialeModule> ExporterExcelCommandProperty;
        /// <summary>
        /// Used only by the print command, to obtain the chart element to print. It is separate
        /// from StatistiqueActionCommerciale, which handles the grid operations.
        /// </summary>
        public IStatistiqueCommerciale IStatistiqueCommerciale { get; set; }

        #endregion Références View

        #region Initialisation

        /// <summary>
        /// The name strings given here are the ones the DependOn attributes below refer to.
        /// Renaming a property therefore means updating both places, or the derived visibilities
        /// stop refreshing.
        /// </summary>
        static StatistiquesActionCommercialeModule()
        {
            ActionCommercialeStatistiquesUIViewInstance = new EntityInstanceProperty<ActionCommercialeStatistiquesUI, StatistiquesActionCommercialeModule>();
            StatistiquesSyntheseUIProperty = new EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView>(
                "StatistiquesSyntheseUI");
            StatistiquesDocumentUIProperty = new EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeStatistiquesDocumentsUI, ActionCommercialeStatistiquesDocumentsUIView>(
                "StatistiquesDocumentUI");
            StatistiquesClientsUIProperty = new EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeStatistiquesClientsUI, ActionCommercialeStatistiquesClientsUIView>(
                "StatistiquesClientsUI");
            StatistiquesArticlesUIProperty = new EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeStatistiquesArticlesUI, ActionCommercialeStatistiquesArticlesUIView>(
                "StatistiquesArticlesUI");
            OngletSelectionProperty = new EntityReferenceProperty<StatistiquesActionCommercialeModule, ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView>(
                "OngletSelection");
            EstAfficheSelectionProperty = new ViewValueProperty<StatistiquesActionCommercialeModule, bool>(
                "EstAfficheSelection", true);
            OngletDocumentSelectionneProperty = new ViewValueProperty<StatistiquesActionCommercialeModule, bool>(
                "OngletDocumentSelectionne");
            OngletClientSelectionneProperty = new ViewValueProperty<StatistiquesActionCommercialeModule, bool>(
                "OngletClientSelectionne");
            OngletSyntheseSelectionneProperty = new ViewValueProperty<StatistiquesActionCommercialeModule, bool>(
                "OngletSyntheseSelectionne");
            OngletArticleSelectionneProperty = new ViewValueProperty<StatistiquesActionCommercialeModule, bool>(
                "OngletArticleSelectionne");
            AfficherSelectionCommandProperty = new ViewCommandProperty<StatistiquesActionCommercialeModule>(
               "AfficherSelectionCommand", AfficherSelectionCommandProperty_Execute);
            // This command alone gets a CanExecute that depends on the current selection. The
            // constructor refreshes it whenever the selection changes.
            AfficherResultatCommandProperty = new ViewCommandProperty<StatistiquesActionCommercialeModule>(
               "AfficherResultatCommand", AfficherResultatCommandProperty_Execute, AfficherResultatCommandProperty_CanExecute);
            ImprimerCommandProperty = new ViewCommandProperty<StatistiquesActionCommercialeModule>(
               "ImprimerCommand", ImprimerCommandProperty_Execute);
            ExporterPressePapierCommandProperty = new ViewCommandProperty<StatistiquesActionCommercialeModule>(
               "ExporterPressePapierCommand", ExporterPressePapiersCommandProperty_Execute);
            // CanExecuteTrigger.ValidationChecked makes the framework re-evaluate Excel export
            // availability on validation, rather than only on an explicit Refresh.
            ExporterExcelCommandProperty = new ViewCommandProperty<StatistiquesActionCommercialeModule>(
               "ExporterExcelCommand", ExporterExcelCommandProperty_Execute, ExporterExcelCommandProperty_CanExecute, CanExecuteTrigger.ValidationChecked);
            // Static subscription, so the defaults apply to every entity created for any instance
            // of this module.
            ActionCommercialeStatistiquesUIViewInstance.SetDefaultValues += ActionCommercialeStatistiquesUIViewInstance_SetDefaultValues;
        }

        /// <summary>
        /// NotNotifyEditing is passed to the base module. The constructor then subscribes to layout
        /// persistence and to selection changes on the selection tab's action list.
        /// </summary>
        public StatistiquesActionCommercialeModule()
            : base(Lanlavik.Windows.Data.UIModuleBaseOptions.NotNotifyEditing)
        {
            this.Manager.LoadFormatState += this.Manager_LoadFormatState;
            this.Manager.SaveFormatState += this.Manager_SaveFormatState;
            // Without this handler, the result command's enabled state would not follow the user's
            // checks and unchecks in the action list.
            OngletSelection.ActionCommDispos.SelectionChanged += ActionCommDispos_SelectionChanged;
        }

        /// <summary>
        /// Gives each new entity fresh child entities for all five tabs, so the reference
        /// properties have an entity to expose.
        /// </summary>
        private static void ActionCommercialeStatistiquesUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ActionCommercialeStatistiquesUI, StatistiquesActionCommercialeModule> e)
        {
            e.NewEntity.OngletSelection = new ActionCommercialeSelectionUI();
            e.NewEntity.StatistiquesArticlesUI = new ActionCommercialeStatistiquesArticlesUI();
            e.NewEntity.StatistiquesClientsUI = new ActionCommercialeStatistiquesClientsUI();
            e.NewEntity.StatistiquesDocumentUI = new ActionCommercialeStatistiquesDocumentsUI();
            e.NewEntity.StatistiquesSyntheseUI = new ActionCommercialeStatistiquesSyntheseUI();
        }

        /// <summary>
        /// Forces AfficherResultatCommand to re-run its CanExecute, which tests whether any action
        /// is selected.
        /// </summary>
        private void ActionCommDispos_SelectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.AfficherResultatCommand.Refresh();
        }

        /// <summary>
        /// Asks the list service for commercial actions with the Visibilite filter set to true. A
        /// failure is reported through CheckBusinessResult and yields an empty list, so
        /// initialization continues with nothing to select.
        /// </summary>
        private List<ActionCommercialeListe> ChargerListeActionCommercialeListe()
        {
            ActionCommercialeListeFiltre filtre = new ActionCommercialeListeFiltre();
            filtre.Visibilite = true;
            BusinessResult<IEnumerable<ActionCommercialeListe>> result = this.InstanceFor<ActionCommercialeListeUIService>().DonnerListeFiltre(filtre);
            this.CheckBusinessResult(result);

            if (result.IsSuccess)
            {
                return result.Value.ToList();
            }
            return new List<ActionCommercialeListe>();
        }

        /// <summary>
        /// Appends the loaded actions to the selection tab's available list. If the tab or its list
        /// is missing, the actions are silently dropped. Because the method appends rather than
        /// replaces, calling it twice would duplicate entries.
        /// </summary>
        private void InitialiserListesSelections(List<ActionCommercialeListe> newListeActionCommerciale)
        {
            if (this.Entity.OngletSelection != null &&
                this.Entity.OngletSelection.ActionCommDispos != null)
            {
                this.Entity.OngletSelection.ActionCommDispos.AddRange(newListeActionCommerciale);
            }
        }

        #endregion Initialisation

        #region Champs / Propriétés

        /// <summary>
        /// Typed getters over the reference descriptors. The Calculer and load methods use these to
        /// reach each tab's collections.
        /// </summary>
        public ActionCommercialeStatistiquesSyntheseUIView StatistiquesSyntheseUI { get { return GetValue(StatistiquesSyntheseUIProperty); } }
        public ActionCommercialeStatistiquesDocumentsUIView StatistiquesDocumentUI { get { return GetValue(StatistiquesDocumentUIProperty); } }
        public ActionCommercialeStatistiquesClientsUIView StatistiquesClientsUI { get { return GetValue(StatistiquesClientsUIProperty); } }
        public ActionCommercialeStatistiquesArticlesUIView StatistiquesArticlesUI { get { return GetValue(StatistiquesArticlesUIProperty); } }
        public ActionCommercialeSelectionUIView OngletSelection { get { return GetValue(OngletSelectionProperty); } }

        /// <summary>
        /// Saves the current layout under this window's identifier while a wait cursor is shown.
        /// The finally block clears the wait status even if the service throws.
        /// </summary>
        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            Lanlavik.Wait.EnableWaitStatus();
            try
            {
                EtatFenetre etatBCFenetre = new EtatFenetre();
                // A fresh Guid is assigned, but the service reports the identifier it actually
                // stored through idSauve. That identifier replaces this one before the local cache
                // is updated.
                etatBCFenetre.Id = Guid.NewGuid();
                etatBCFenetre.FenetreId = CommonCst.Fenetre.ActionCommercialeStatistiques;
                etatBCFenetre.FormatVisuel = e.MainFormatState;
                Guid idSauve = Guid.Empty;
                BusinessResult res = null;
                // res and idSauve are out-values filled by the service. CheckBusinessResult
                // reports any error before the success test.
                ServiceProviderHelper<IEtatFenetreService>.Instance.SauverEtatFenetreUnique(etatBCFenetre, ref idSauve, ref res);
                this.CheckBusinessResult(res);
                if (res.IsSuccess)
                {
                    etatBCFenetre.Id = idSauve;
                    // Only on success is the locally held window state updated with the stored
                    // identifier, so a failed save leaves the cache untouched.
                    InstanceFor<CommonDataProvider>().EtatFenetreUIService.ModifierElement(etatBCFenetre);
                }
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Restores the saved layout for this window. If there is no record, or the record has no
        /// FormatVisuel, e.MainFormatState keeps whatever layout the manager already had.
        /// </summary>
        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            EtatFenetre etatBCFenetre = null;
            BusinessResult result;
            etatBCFenetre = InstanceFor<CommonDataProvider>().EtatFenetreUIService.DonnerElementParFenetreId(CommonCst.Fenetre.ActionCommercialeStatistiques, out result);
            this.CheckBusinessResult(result);
            if (etatBCFenetre != null && etatBCFenetre.FormatVisuel != null)
            {
                e.MainFormatState = etatBCFenetre.FormatVisuel;
            }
        }

        /// <summary>
        /// Creates the shared collections before filling the selection list. A Calculer call before
        /// any load therefore works on empty collections instead of null.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            _listeDocuments = new List<DocumentBase>();
            _listeClientsListe = new List<ClientListe>();
            _listeActionsCommerciales = new List<ActionCommerciale>();
            _dicoContactsParPeriode = new Dictionary<Guid, List<Guid>>();
            this.InitialiserListesSelections(this.ChargerListeActionCommercialeListe());
        }

        #endregion Champs / Propriétés

        #region Consultation données à afficher

        /// <summary>
        /// Loading pipeline. It goes from selected action ids to actions, then period ids, contacts
        /// per period, linked documents, client ids and client list, and finally product ids and
        /// product load. Each step merges its result into resultatData and returns at the first
        /// failure. The caller then sees the accumulated errors, and any field not yet reached
        /// keeps its previous content.
        /// </summary>
        private BusinessResult ChargerDonneesStatistiques()
        {
            BusinessResult resultatData = new BusinessResult();
            // Récupérer la liste des actions commerciales depuis la selection
            BusinessResult<List<ActionCommerciale>> resultActionCommerciale = ChargerActionsCommerciales(OngletSelection.ActionCommDispos.SelectedItems.Select(item => item.Entity.ActionCommercialeId).ToList());
            resultatData.Merge(resultActionCommerciale);
            if (!resultActionCommerciale.IsSuccess)
            {
                return resultatData;
            }
            // The cached actions are replaced only after the service call succeeds.
            _listeActionsCommerciales.Clear();
            _listeActionsCommerciales.AddRange(resultActionCommerciale.Value);

            // Récupérer les contacts de chaque période
            List<Guid> listePeriodeId = _listeActionsCommerciales.SelectMany(item => item.ListePeriodesGRC.Select(periode => periode.Id)).ToList();
            var resultContacts = ServiceProviderHelper<IGRCService>.Instance.ChargerListeContactIdDepuisPeriodeIds(listePeriodeId);
            resultatData.Merge(resultContacts);
            if (!resultContacts.IsSuccess)
            {
                return resultatData;
            }
            // When the service returns a dictionary, the field is pointed at that dictionary.
            // Otherwise it stays as the cleared, empty one.
            _dicoContactsParPeriode.Clear();
            if (resultContacts.Value != null)
            {
                _dicoContactsParPeriode = resultContacts.Value;
            }

            // Récupérer les documents associés
            var documents = this.ChargerDocuments(resultActionCommerciale.Value);
            resultatData.Merge(documents);
            if (!documents.IsSuccess)
            {
                return resultatData;
            }

            // The return value is ignored, so this rule works on documents.Value directly. The
            // documents stored next and the client and product steps all see its outcome.
            StatistiquesSurDocumentsRules.EnleverLignesNonStatistiquesDocuments(documents.Value);
            _listeDocuments.Clear();
            _listeDocuments.AddRange(documents.Value);

            // Recuperer la liste des clients associés à chaque document ainsi que ceux lies aux contacts
            List<Guid> clients = DonnerListeClientsUnique(documents.Value, resultContacts.Value);
            var options = InfosAChargerClientFournisseurListeEnum.InfosAffichageActionCommerciale;
            BusinessResult<List<ClientListe>> resultClient = this.InstanceFor<ClientListeUIService>().ChargerListe(clients, options);
            resultatData.Merge(resultClient);
            if (!resultClient.IsSuccess)
            {
                return resultatData;
            }

            // Récupérer la liste des clients complet
            _listeClientsListe = resultClient.Value;

            // Calculer la liste des produits  Chargerer les coches ainsi que les produits lies
            List<Guid> produits = DonnerListeProduit(documents.Value);
            // The flags combine base data, details and supplier-reference details for each
            // product.
            ProduitBaseChargementEnum optionsProduit = ProduitBaseChargementEnum.Base | ProduitBaseChargementEnum.Detail | ProduitBaseChargementEnum.DetailReferenceFournisseur;

            BusinessResult resultProduit;
            // Only the outcome status of this call is merged into resultatData; this method does
            // not assign the returned product list anywhere.
            this.InstanceFor<ProduitDataProvider>().ProduitBaseUIService.ChargerListeProduit(produits, optionsProduit, new ProduitBaseChargementFilterCompl(), true, out resultProduit);
            resultatData.Merge(resultProduit);

            return resultatData;
        }

        /// <summary>
        /// Single service call fetching the full actions for the given ids. Its result is passed
        /// through unchanged.
        /// </summary>
        private static BusinessResult<List<ActionCommerciale>> ChargerActionsCommerciales(List<Guid> listeActionCommercialeId)
        {
            return ServiceProviderHelper<IActionCommercialeService>.Instance.ChargerListeActionCommerciale(listeActionCommercialeId);
        }

        /// <summary>
        /// Gestion du chargement des documents résultat en fonction de la sélection de l'utilisateur
        /// </summary>
        private BusinessResult<List<DocumentBase>> ChargerDocuments(List<ActionCommerciale> actionsChoisies)
        {
            // Pour la liste des choix, on retourne une List contenant tous les documents associés aux actions commerciales choisies
            BusinessResult<List<DocumentBase>> resultat = new BusinessResult<List<DocumentBase>>();
            // Value is set up front, so early returns still hand back a non-null, possibly partial
            // list.
            resultat.Value = new List<DocumentBase>();

            // Recuperer la liste des documents utilises
            List<int> numDocument = new List<int>();
            // The lookup below is keyed by each action's NumeroActionCommerciale, not by its Guid
            // id.
            numDocument.AddRange(actionsChoisies.Select(item => item.NumeroActionCommerciale).ToList());

            // Calculer la liste des id de document liés aux actions choisies
            var docId = new BusinessResult<List<Guid>>();
            docId.Value = DocumentInteropServiceProxy.Instance.ChargerListeDocumentParActionCommerciale(numDocument);
            resultat.Merge(docId);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            // Selected actions with no linked document make the whole load fail with
            // ListeDocumentsVide. The screen then stays on the selection view, and the tabs keep
            // their previous contents.
            if (docId.Value.Count == 0)
            {
                resultat.AddError(BusinessErrorKindsGestionCom.GestionRelationClient.ListeDocumentsVide, BusinessErrorResGestionCom.GestionRelationClient.ListeDocumentsVide);
                return resultat;
            }

            // Document load options cover base data, detail lines, linked documents and document
            // sets. The detail options restrict which line fields are read.
            var optionsDocBase = DocumentChargementEnum.Base | DocumentChargementEnum.Detail | DocumentChargementEnum.BaseDocumentLie | DocumentChargementEnum.BaseDocumentEnsemble;

            DocumentDetailChargementEnum optionsDocDetail = DocumentDetailChargementEnum.ProduitId | DocumentDetailChargementEnum.Base | DocumentDetailChargementEnum.Quantite | DocumentDetailChargementEnum.RemiseMontant | DocumentDetailChargementEnum.PrixVenteReel | DocumentDetailChargementEnum.DateLivraison | DocumentDetailChargementEnum.MontantHTApresRemise;

            // Utilisation d une liste qui correspond
            const int tailleLecture = 900;
            int indexCourant = 0;
            // A do-while is safe here because the empty-list case has already returned. The first
            // batch always contains at least one id.
            do
            {
                var list = docId.Value.Skip(indexCourant).Take(tailleLecture);
                BusinessResult resLot;
                var documentTraites = this.InstanceFor<DocumentUIService>().ChargerListeDocuments(list.ToList(),
                                                                                                  optionsDocBase,
                                                                                                  optionsDocDetail,
                                                                                                  out resLot);
                resultat.Merge(resLot);
                // A failed batch stops the loop. Documents from earlier batches remain in Value,
                // but the caller sees the failure and discards the run.
                if (resultat.IsSuccess)
                {
                    resultat.Value.AddRange(documentTraites);
                }
                indexCourant += tailleLecture;
            } while (resultat.IsSuccess && indexCourant < docId.Value.Count);
            return resultat;
        }

        /// <summary>
        /// Returns the distinct union of all contact ids across every period and the distinct
        /// clients of the documents. A null dictionary counts as no contacts. For example, contacts
        /// {a, b}, {b} and document clients {b, c} give {a, b, c}, in no guaranteed order.
        /// </summary>
        private static List<Guid> DonnerListeClientsUnique(List<DocumentBase> lesDocuments, Dictionary<Guid, List<Guid>> lesContacts)
        {
            HashSet<Guid> idsClientsUniques;
            if (lesContacts != null)
            {
                idsClientsUniques = new HashSet<Guid>(lesContacts.SelectMany(item => item.Value));
            }
            else
            {
                idsClientsUniques = new HashSet<Guid>();
            }

            List<Guid> listeClientsId = DocumentBaseRules.DonnerListeClientUnique(lesDocuments).ToList();

            idsClientsUniques.UnionWith(listeClientsId);

            return idsClientsUniques.ToList();
        }

        /// <summary>
        /// Collects the distinct ProduitId of every detail line across all documents, so a product
        /// appearing on many lines is loaded once.
        /// </summary>
        private static List<Guid> DonnerListeProduit(List<DocumentBase> lesDocuments)
        {
            HashSet<Guid> idsProduitsUniques = new HashSet<Guid>(DocumentBaseRules.DonnerTousDocumentDetailBase(lesDocuments).Select(uneLigne => uneLigne.Produit.ProduitId));

            return idsProduitsUniques.ToList();
        }

        #endregion Consultation données à afficher

        #region Recherche

        /// <summary>
        /// State shared between ChargerDonneesStatistiques, which writes it, and the Calculer
        /// methods, which read it. These fields only reflect one consistent load after that method
        /// has returned success.
        /// </summary>
        private Dictionary<Guid, List<Guid>> _dicoContactsParPeriode { get; set; }
        private List<ActionCommerciale> _listeActionsCommerciales { get; set; }
        private List<DocumentBase> _listeDocuments { get; set; }
        private List<ClientListe> _listeClientsListe { get; set; }

        /// <summary>
        /// Exact opposite of VisibiliteSelection, so only one of the two views is shown at a time.
        /// </summary>
        [DependOn("EstAfficheSelection")]
        public Visibility VisibiliteResultat
        {
            get { return this.EstAfficheSelection ? Visibility.Collapsed : Visibility.Visible; }
        }

        [DependOn("EstAfficheSelection")]
        public Visibility VisibiliteSelection
        {
            get { return this.EstAfficheSelection ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// A modify command is shown only on the result view and only while its matching tab is
        /// selected. For example, if the articles tab is selected but the selection view is open,
        /// the command stays collapsed.
        /// </summary>
        [DependOn("EstAfficheSelection")]
        [DependOn("OngletArticleSelectionne")]
        public Visibility VisibiliteModifierArticleCommand
        {
            get { return OngletArticleSelectionne && !this.EstAfficheSelection ? Visibility.Visible : Visibility.Collapsed; }
        }

        [DependOn("EstAfficheSelection")]
        [DependOn("OngletDocumentSelectionne")]
        public Visibility VisibiliteModifierDocumentCommand
        {
            get { return OngletDocumentSelectionne && !this.EstAfficheSelection ? Visibility.Visible : Visibility.Collapsed; }
        }

        [DependOn("EstAfficheSelection")]
        [DependOn("OngletClientSelectionne")]
        public Visibility VisibiliteModifierClientCommand
        {
            get { return OngletClientSelectionne && !this.EstAfficheSelection ? Visibility.Visible : Visibility.Collapsed; }
        }

        #region Accesseurs

        /// <summary>
        /// Plain wrappers over the value descriptors. Setting them notifies the DependOn-bound
        /// visibilities.
        /// </summary>
        public bool EstAfficheSelection
        {
            get { return GetValue(EstAfficheSelectionProperty); }
            set { SetValue(EstAfficheSelectionProperty, value); }
        }

        public bool OngletDocumentSelectionne
        {
            get { return GetValue(OngletDocumentSelectionneProperty); }
            set { SetValue(OngletDocumentSelectionneProperty, value); }
        }

        public bool OngletClientSelectionne
        {
            get { return GetValue(OngletClientSelectionneProperty); }
            set { SetValue(OngletClientSelectionneProperty, value); }
        }

        public bool OngletSyntheseSelectionne
        {
            get { return GetValue(OngletSyntheseSelectionneProperty); }
            set { SetValue(OngletSyntheseSelectionneProperty, value); }
        }

        public bool OngletArticleSelectionne
        {
            get { return GetValue(OngletArticleSelectionneProperty); }
            set { SetValue(OngletArticleSelectionneProperty, value); }
        }

        #endregion Accesseurs

        #region Commandes

        public ViewCommand AfficherSelectionCommand
        {
            get { return GetValue(AfficherSelectionCommandProperty); }
        }

        /// <summary>
        /// Returns to the selection view only. The computed tabs and cached data are kept.
        /// </summary>
        private static void AfficherSelectionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<StatistiquesActionCommercialeModule> e)
        {
            e.EntityView.EstAfficheSelection = true;
        }

        public ViewCommand AfficherResultatCommand
        {
            get { return GetValue(AfficherResultatCommandProperty); }
        }

        /// <summary>
        /// Enabled only when the selection tab exists and at least one action in it is selected.
        /// </summary>
        private static void AfficherResultatCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<StatistiquesActionCommercialeModule> e)
        {
            if (e.EntityView.OngletSelection != null
                && e.EntityView.OngletSelection.ActionCommDispos.SelectedItems.Any())
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Runs the full load under a wait status. On success it recomputes all four tabs and then
        /// switches to the result view. On failure the errors are reported and the screen stays on
        /// the selection view.
        /// </summary>
        private static void AfficherResultatCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<StatistiquesActionCommercialeModule> e)
        {
            Lanlavik.Wait.EnableWaitStatus();
            try
            {
                BusinessResult resultatData = e.EntityView.ChargerDonneesStatistiques();
                e.EntityView.CheckBusinessResult(resultatData);
                if (resultatData.IsSuccess)
                {
                    // These calls must follow a successful load, since they read the fields that
                    // load just refreshed.
                    e.EntityView.CalculerSynthese();
                    e.EntityView.CalculerDocument();
                    e.EntityView.CalculerClient();
                    e.EntityView.CalculerArticle();
                    e.EntityView.EstAfficheSelection = false;
                }
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }
        }

        public void CalculerSynthese()
        {
            // The summary tab computes its own figures from the four cached data sets.
            this.StatistiquesSyntheseUI.AlimenterSynthese(_listeActionsCommerciales, _listeDocuments, _listeClientsListe, _dicoContactsParPeriode);
        }

        public void CalculerDocument()
        {
            // Each tab's collection is cleared before the rule output is added, so repeated runs
            // do not pile up rows. AddRangeEntityWithoutMove is called with DoInternalValidate.
            this.StatistiquesDocumentUI.StatistiquesDocuments.Clear();
            var calculParDocument = ActionCommercialeStatistiquesRules.CalculerParDocument(_listeActionsCommerciales, _listeDocuments);
            this.StatistiquesDocumentUI.StatistiquesDocuments.AddRangeEntityWithoutMove(calculParDocument, ListViewAddRangeTriggerValidation.DoInternalValidate);
        }

        public void CalculerClient()
        {
            this.StatistiquesClientsUI.StatistiquesClients.Clear();
            // The client breakdown also needs the client list and the contacts per period, unlike
            // the document and article breakdowns.
            var calculParClient = ActionCommercialeStatistiquesRules.CalculerParClient(_listeActionsCommerciales, _listeDocuments, _listeClientsListe, _dicoContactsParPeriode);
            this.StatistiquesClientsUI.StatistiquesClients.AddRangeEntityWithoutMove(calculParClient, ListViewAddRangeTriggerValidation.DoInternalValidate);
        }

        public void CalculerArticle()
        {
            this.StatistiquesArticlesUI.StatistiquesArticles.Clear();
            var calculParArticle = ActionCommercialeStatistiquesRules.CalculerParArticle(_listeActionsCommerciales, _listeDocuments);
            this.StatistiquesArticlesUI.StatistiquesArticles.AddRangeEntityWithoutMove(calculParArticle, ListViewAddRangeTriggerValidation.DoInternalValidate);
        }

        /// <summary>
        /// Static flag read straight from the application context's EstLogicielViticole.
        /// </summary>
        public static bool AfficherEquivalent75
        {
            get { return InfosAppliUIContext.DefaultContext.EstLogicielViticole; }
        }

        /// <summary>
        /// Interface statistique active (client, Articles , documents ,synthèse)
        /// </summary>
        public IStatistiquesActionCommerciale StatistiqueActionCommerciale { get; set; }

        public ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }

        /// <summary>
        /// Always prints the active grid first. On the result view it then prints the first chart
        /// container of IStatistiqueCommerciale through ImprimerImages. That printer is disposed by
        /// the using block, and its print result is reported.
        /// </summary>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<StatistiquesActionCommercialeModule> e)
        {
            e.EntityView.ImprimerGrilleCommande();

            //Ajout impression des graphiques
            if (e.EntityView.VisibiliteResultat == Visibility.Visible)
            {
                var imprimerGraphique1 = e.EntityView.IStatistiqueCommerciale.ImprimerContainerGraphique1();

                var champs = new List<ImpressionChamps>();
                champs.Add(new ImpressionChamps { ElementFramework = imprimerGraphique1 });

                using (ImprimerImages imprimerImages = new ImprimerImages())
                {
                    e.EntityView.CheckBusinessResult(imprimerImages.Imprimer(champs));
                }
            }
        }

        private void ImprimerGrilleCommande()
        {
            this.StatistiqueActionCommerciale.ImprimerGrille();
        }

        public ViewCommand ExporterPressePapierCommand
        {
            get { return GetValue(ExporterPressePapierCommandProperty); }
        }

        /// <summary>
        /// Copies the active grid's selection through StatistiqueActionCommerciale.
        /// </summary>
        private static void ExporterPressePapiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<StatistiquesActionCommercialeModule> e)
        {
            e.EntityView.CopierSelectionGrilleDansPressePapiersCommande();
        }

        private void CopierSelectionGrilleDansPressePapiersCommande()
        {
            this.StatistiqueActionCommerciale.CopierSelectionGrilleDansPressePapiers();
        }

        public ViewCommand ExporterExcelCommand
        {
            get { return GetValue(ExporterExcelCommandProperty); }
        }

        /// <summary>
        /// Whether export is possible is decided entirely by the active statistics interface.
        /// </summary>
        private static void ExporterExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<StatistiquesActionCommercialeModule> e)
        {
            e.CanExecute = e.EntityView.ExporterContenuGrilleDansExcelCanExecuteCommande();
        }

        private bool ExporterContenuGrilleDansExcelCanExecuteCommande()
        {
            return this.StatistiqueActionCommerciale.ExporterContenuGrilleDansExcelCanExecute();
        }

        /// <summary>
        /// Forwards the export to the active statistics interface through the private helper.
        /// </summary>
        private static void ExporterExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<StatistiquesActionCommercialeModule> e)
        {
            e.EntityView.ExporterContenuGrilleDansExcelCommande();
        }

        private void ExporterContenuGrilleDansExcelCommande()
        {
            this.StatistiqueActionCommerciale.ExporterContenuGrilleDansExcel();
        }

        #endregion Commandes

        #endregion
    }
}
