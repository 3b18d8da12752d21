/*
 * Runs a dashboard that lists relationship events (meetings, tasks, mails, letters, calls) for
 * either clients or suppliers, filtered by a date window and an advanced filter. The filter lives
 * in Entity.Filtres. AppliquerFiltre sends a cleaned copy of it to a streaming service, reads the
 * returned list into Items, sorts it and selects every row. A window-state manager saves the
 * filter as serialized text through RenseignerDictionnaireSaisies and restores it through
 * ApresChargementFiltre. ModificationFiltre and the manager's EstEditeFiltre track changes that
 * are not yet applied or saved. Initialiser must set TypeTiers to Client or Fournisseur before the
 * labels, lookups and commands take a tier-specific path.
 */
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General.Client;
using Lanlavik.CFGIP.General.Internal;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs.Internal;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.AdvancedFilter.Internal;
using Lanlavik.Data.AdvancedFilter.Sql;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Messaging.Internal;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Sql;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Dashboard;
using Lanlavik.GC.Common.UIEntities.Dossier;
using Lanlavik.GC.CommonEntities;
using Lanlavik.GC.GestionCom.Balance.UI;
using Lanlavik.GC.GestionCom.Balance.Visualisation;
using Lanlavik.GC.GestionCom.BE;
using Lanlavik.GC.GestionCom.BE.Workflows.Piece.Internal;
using Lanlavik.GC.GestionCom.Catalogue;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.ComptaMatiere;
using Lanlavik.GC.GestionCom.ComptaMatiere.Internal.Mouvements;
using Lanlavik.GC.GestionCom.ComptaMatiere.Internal.Mouvements.Autres;
using Lanlavik.GC.GestionCom.ComptaMatiere.Internal.Mouvements.Factures;
using Lanlavik.GC.GestionCom.ComptaMatiere.Internal.Mouvements.Mouvements;
using Lanlavik.GC.GestionCom.Expedition;
using Lanlavik.GC.GestionCom.Expedition.Internal;
using Lanlavik.GC.GestionCom.EIP.Internal;
using Lanlavik.GC.GestionCom.GRC;
using static Lanlavik.GC.GestionCom.GRC.CourrierMailing;
using Lanlavik.GC.GestionCom.GRC.Internal;
using Lanlavik.GC.GestionCom.GRC.SaisieTableauBordPlanning;
using Lanlavik.GC.GestionCom.GRC.UIRules;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Mail;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.SGBD;
using Lanlavik.GC.GestionCom.Statistiques;
using Lanlavik.GC.GestionCom.Statistiques.UI;
using Lanlavik.GC.GestionCom.Statistiques.Visualisation;
using Lanlavik.GC.GestionCom.Tiers.Belgique.Intrastat.Internal;
using Lanlavik.GC.GestionCom.Tiers.Espagne.Intrastat;
using Lanlavik.GC.GestionCom.Tiers.Espagne.Intrastat.Internal;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Lanlavik.GC.GestionCom.Tiers.Internal;
using Lanlavik.GC.GestionCom.Tiers.LCR;
using Lanlavik.GC.GestionCom.Tiers.LCR.Internal;
using Lanlavik.GC.GestionCom.Tiers.Portugal.Intrastat;
using Lanlavik.GC.GestionCom.Tiers.Portugal.Intrastat.Internal;
using Lanlavik.GC.GestionCom.Tiers.Rapprochements;
using Lanlavik.GC.GestionCom.Tiers.Rapprochements.Internal;
using Lanlavik.GC.GestionCom.Tiers.Traitements;
using Lanlavik.GC.GestionCom.Tiers.UI;
using Lanlavik.Rights;
using IP.Client;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.GRC.UIContrats;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.GC.GestionCom.UIEntities.GRC.UIFiltre;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers.Traitements.SaisieLCR.Internal;
using System.Windows;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers.LCR.LCREMIS;
using System.Globalization;
using Lanlavik.GC.GestionCom.Tiers.LCR.LCREMIS.Internal;
using Lanlavik.GC.GestionCom.GRC.SaisieTableauBordPlanning.Resources;
using Lanlavik.GC.Common.Parameters;
using Lanlavik.GC.GestionCom.Mail.Internal;
using IP.Client.Internal;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.GestionCom.Common.Context;
using Lanlavik.GC.GestionCom.Interop.Internal;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.AdvancedFilter;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Windows.Input;
using Lanlavik.Test.Windows.Controls.AdvancedFilter;
using System.ComponentModel;
using Lanlavik.Windows.Host;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.Common.Internal;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Module pour SaisieTableauBordPlanningForm.
    /// </summary>
    public class SaisieTableauBordPlanningModule : UICustomModule<TableauBordPlanningUI>
    {
        /// <summary>
        /// Window-state manager shared by saving, restoring and editing flags; created once by Init
        /// and reused afterwards, and null until Init has run, so every handler that sets
        /// EstEditeFiltre relies on OnInitialized having already called Init.
        /// </summary>
        private EtatFenetreManagerModule _filtreVisuelManagerModule;

        /// <summary>
        /// Retourne la liste des résumés des relations.
        /// </summary>
        public ListView<EvenementGRCListeView> Items { get { return GetValue(ItemsProperty); } }

        /// <summary>
        /// Retourne les filtres du tableau de bord.
        /// </summary>
        public FiltreTableauBordGRCView Filtres { get { return GetValue(FiltresProperty); } }

        /// <summary>
        /// Permet d'accéder au tableau de bord
        /// </summary>
        public ITableauBordPlanning ITableauBordPlanning { get; set; }
        /// <summary>
        /// Retourne la fenêtre pour la mémorisation du filtre.
        /// </summary>
        public static CommonCst.Fenetre Fenetre
        {
            // Fixed window key passed to the manager in Init, under which saved filter states for
            // this dashboard are stored and looked up.
            get { return CommonCst.Fenetre.TableauDeBordPlanning; }
        }

        /// <summary>
        /// Retourne le manager du filtre visuel .
        /// </summary>
        public EtatFenetreManagerModule FiltreVisuelManagerModule
        {
            // Returns the backing field directly, without creating it; callers get null if Init
            // has not run yet.
            get { return this._filtreVisuelManagerModule; }
        }

        /// <summary>
        /// Retourne ou définit les infos des colonnes de champs d'évènements.
        /// </summary>
        public List<FilterField> InfosColonnesChampsEvenements { get; private set; }

        /// <summary>
        /// Retourne ou définit le type des tiers.
        /// </summary>
        private TypeTiersEnum TypeTiers { get; set; }

        /// <summary>
        /// Retourne le libellé Clients ou Fournisseurs.
        /// </summary>
        public string NomCodeTiers
        {
            get
            {
                // Picks the localized label from TypeTiers: the clients label for Client, the
                // suppliers label for Fournisseur, and an empty string for any other value.
                return this.TypeTiers == TypeTiersEnum.Client ? ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.CodesClients")
                     : this.TypeTiers == TypeTiersEnum.Fournisseur ? ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.CodeFours")
                     : string.Empty;
            }
        }

        /// <summary>
        /// Retourne le nom de la liste modale client ou fournisseur.
        /// </summary>
        public string ChoixLookupTiers
        {
            get
            {
                // Returns the modal list name for the tier kind, so a lookup bound to it opens the
                // client or supplier list; any other TypeTiers gives an empty string and so no
                // list name.
                return this.TypeTiers == TypeTiersEnum.Client ? "GC.GestionCom.ClientListeModale"
                     : this.TypeTiers == TypeTiersEnum.Fournisseur ? "GC.GestionCom.FournisseurListeModale"
                     : string.Empty;
            }
        }

        /// <summary>
        ///  Module de la fiche information client modale.
        /// </summary>
        public Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoClientModule FicheInfoClientModule
        {
            // OnInitialized makes this module its owner, and ItemsProperty_CurrentItemChange
            // pushes the current row's tiers id into it when TypeTiers is Client.
            get { return InstanceFor<Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoClientModule>(); }
        }

        /// <summary>
        ///  Module de la fiche information fournisseur modale.
        /// </summary>
        public Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoFournisseurModule FicheInfoFournisseurModule
        {
            // Supplier counterpart: owned by this module after OnInitialized and fed the current
            // row's tiers id only when TypeTiers is Fournisseur.
            get { return InstanceFor<Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoFournisseurModule>(); }
        }

        /// <summary>
        /// Retourne ou définit le contenu du filtre avancé.
        /// </summary>
        public string ContenuFiltreAvance { get { return GetValue(ContenuFiltreAvanceProperty); } set { SetValue(ContenuFiltreAvanceProperty, value); } }

        /// <summary>
        /// Indique si le filtre a été modifié.
        /// </summary>
        public bool ModificationFiltre
        {
            // Becomes true when the filter is restored, emptied, changed in the advanced editor or
            // committed during a save, and goes back to false only after AppliquerFiltre has
            // loaded a response; InformationFiltre reads it.
            get { return GetValue(ModificationFiltreProperty); }
            set { SetValue(ModificationFiltreProperty, value); }
        }

        /// <summary>
        /// Indique si la fiche du filtre est ouverte.
        /// </summary>
        public bool EstFicheFiltreOuverte
        {
            // Starts as true (the property's declared default) and is set to false by the
            // apply-filter command once the filter has been validated and applied.
            get { return GetValue(EstFicheFiltreOuverteProperty); }
            set { SetValue(EstFicheFiltreOuverteProperty, value); }
        }

        /// <summary>
        /// Retourne les informations du filtre du tableau de bord. 
        /// </summary>
        [DependOn("Filtres.IsEditing")]
        [DependOn(nameof(ModificationFiltre))]
        public DataInformationBlockDisplayMode InformationFiltre
        {
            get
            {
                // Error mode marks a filter that differs from the displayed rows. For example,
                // after the empty-filter command sets ModificationFiltre to true, this stays Error
                // until AppliquerFiltre succeeds. The DependOn attributes re-evaluate it whenever
                // either input changes.
                if (Filtres.IsEditing || ModificationFiltre)
                {
                    return DataInformationBlockDisplayMode.Error;
                }
                return DataInformationBlockDisplayMode.Normal;
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SaisieTableauBordPlanningModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Subscribed in the constructor so that both hooks are in place before any entity is
            // created: SetDefaultValues fills a new entity's filter, and Initialized then renders
            // its advanced filter text.
            TableauBordPlanningUIUIViewInstance.SetDefaultValues += TableauBordPlanningUIUIViewInstance_SetDefaultValues;
            TableauBordPlanningUIUIViewInstance.Initialized += TableauBordPlanningUIUIViewInstance_Initialized;

            // Every change of current row keeps the client or supplier information sheet pointed
            // at that row's tiers.
            ItemsProperty.CurrentItemChange += ItemsProperty_CurrentItemChange;
            // Listens to the static open/closed property of the client information sheet so that
            // opening or closing it marks the saved window state as edited.
            Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoClientFournisseurModule<Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoClientModule, FicheInfoClient, Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoClientView<FicheInfoClient>, FicheInfoClientModuleManager>.EstFicheInformationOuverteProperty.Changed += EstFicheInformationClientOuverteProperty_Changed;
            // Same subscription for the supplier information sheet.
            Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoClientFournisseurModule<Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoFournisseurModule, FicheInfoFournisseur, Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoFournisseurView<FicheInfoFournisseur>, FicheInfoFournisseurModuleManager>.EstFicheInformationOuverteProperty.Changed += EstFicheInformationFournisseurOuverteProperty_Changed;
        }

        private void TableauBordPlanningUIUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TableauBordPlanningUI, SaisieTableauBordPlanningModule> e)
        {
            // Runs once the entity exists, so the advanced-filter summary text reflects whatever
            // filter the entity starts with.
            this.MettreAJourContenuFiltreAvance(Entity.Filtres);
        }

        private void TableauBordPlanningUIUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TableauBordPlanningUI, SaisieTableauBordPlanningModule> e)
        {
            // Each new entity gets its own fresh filter, which is then reset to no advanced
            // elements and a two-year date window.
            e.NewEntity.Filtres = new FiltreTableauBordGRC();
            InitialiserFiltreInitial(e.NewEntity.Filtres);
        }

        /// <summary>
        /// Initialise la vue.
        /// </summary>
        public override void OnInitialized()
        {
            // Base initialization runs first. Init then creates or resets the manager, which must
            // exist before any handler touches FiltreVisuelManagerModule.
            base.OnInitialized();
            this.Init();

            // Column descriptions that the empty-filter and advanced-filter commands copy into
            // ListeChampsFiltrage, so that the filter editor knows which fields it can offer.
            InfosColonnesChampsEvenements = InitialiserInfosColonnesChampsTableauBordGRC();

            // Both information modules get this module as owner whatever TypeTiers is; only the
            // row-change handler is tier-specific.
            this.FicheInfoClientModule.InitializeModuleOwner(this);
            this.FicheInfoFournisseurModule.InitializeModuleOwner(this);
        }

        /// <summary>
        /// Méthode appelée lors de l'initialisation de la vue  automatiquement par le manager.
        /// </summary>
        public void Init()
        {
            // The first call creates the manager and subscribes to it. Later calls only reset its
            // cached state, so the two handlers are never subscribed twice.
            if (this._filtreVisuelManagerModule == null)
            {
                this._filtreVisuelManagerModule = InstanceFor<EtatFenetreManagerModule>();
                // Registers the manager under the dashboard's window key, saving per application
                // instance and by generic user category, with the default criterion.
                this.FiltreVisuelManagerModule.InitialiserModule(this, SaisieTableauBordPlanningModule.Fenetre, EtatFenetreModeSauvegarde.ApplicationInstance, EtatFenetreContenuSauvegarde.CategorieGenerieUtilisateur, EtatFenetreCritere.Defaut);
                this.FiltreVisuelManagerModule.RenseignerDictionnaireSaisies += FiltreVisuelManagerModule_RenseignerDictionnaireSaisies;
                this.FiltreVisuelManagerModule.ApresChargementFiltre += FiltreVisuelManagerModule_ApresChargementFiltre;
            }
            else
            {
                // Reuses the existing manager and clears its cached state, leaving the event
                // subscriptions as they are.
                this._filtreVisuelManagerModule.ReinitialiserManagerModuleEnCache();
            }
        }

        /// <summary>
        /// Initialise la vue.
        /// </summary>
        public void Initialiser(TypeTiersEnum typeTiersInitialisation)
        {
            // Only stores the tier kind; nothing is reloaded here, so the next AppliquerFiltre
            // call is the first to query with it.
            this.TypeTiers = typeTiersInitialisation;
        }

        /// <summary>
        /// Méthode appelée lorsque la fiche information client est ouverte/fermée.
        /// </summary>
        private void EstFicheInformationClientOuverteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoClient>, FicheInfoClientModule, bool> e)
        {
            // The event arguments are ignored, so both opening and closing the client sheet set
            // the edited flag, and the manager then treats the window state as changed.
            this.FiltreVisuelManagerModule.EstEditeFiltre = true;
        }

        /// <summary>
        /// Méthode appelée lorsque la fiche information fournisseur est ouverte/fermée.
        /// </summary>
        private void EstFicheInformationFournisseurOuverteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoFournisseur>, FicheInfoFournisseurModule, bool> e)
        {
            // Same rule for the supplier sheet: any change of its open state marks the window
            // state as edited.
            this.FiltreVisuelManagerModule.EstEditeFiltre = true;
        }

        private void ItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<EvenementGRCListeView> e)
        {
            // A null new current item, for instance after the list has been cleared, leaves the
            // information sheets on the previously shown tiers.
            if (e.NewCurrentItem != null)
            {
                // Only the sheet matching TypeTiers is updated; any other tier kind updates
                // neither sheet.
                if (this.TypeTiers == TypeTiersEnum.Client)
                {
                    //Mettre à jour l'Id du tiers pour la fiche information client
                    this.FicheInfoClientModule.MiseAJourTiersCourrantId(e.NewCurrentItem.TiersID);
                }
                else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
                {
                    //Mettre à jour l'Id du tiers pour la fiche information fournisseur
                    this.FicheInfoFournisseurModule.MiseAJourTiersCourrantId(e.NewCurrentItem.TiersID);
                }
            }
        }

        private void FiltreVisuelManagerModule_ApresChargementFiltre(object sender, EtatFenetreEventArgs e)
        {
            //Obtenir instance pour filtre epuré
            Manager.CancelExecutedDefault(this);

            // A saved state without a filter entry, for example one recorded while validation
            // failed, leaves the current filter and both flags unchanged.
            if (!e.DictionnaireSaisie.ContainsKey(CommonCst.EtatFenetreZoneDeSaisieFiltreKey))
            {
                return;
            }

            // The saved entry is text. Writing it into a memory stream and reading it back lets
            // DataContractSerializer parse it into a FiltreTableauBordGRC. Text that is not a
            // valid serialized filter makes ReadObject throw.
            DataContractSerializer ser = new DataContractSerializer(typeof(FiltreTableauBordGRC));
            FiltreTableauBordGRC filtreDataContrat = null;
            // 4096 bytes is only the starting capacity; MemoryStream grows if the saved text is
            // longer.
            using (MemoryStream stream = new MemoryStream(4096)) //4 KO à l'initialisation (car être sûr de ne pas avoir à redimensionner le stream)
            {
                // leaveOpen is true, so disposing the writer flushes the UTF-8 bytes into the
                // stream without closing it, and the stream can still be rewound and read.
                using (StreamWriter sw = new StreamWriter(stream, System.Text.Encoding.UTF8, 4096, true))
                {
                    sw.Write(e.DictionnaireSaisie[CommonCst.EtatFenetreZoneDeSaisieFiltreKey]);
                }
                // Rewinds after writing; without this, ReadObject would start at the end of the
                // stream and find nothing.
                stream.Position = 0;

                filtreDataContrat = (FiltreTableauBordGRC)ser.ReadObject(stream);
            }

            // Replaces the whole filter, dates and advanced elements included, with the restored
            // one.
            Entity.Filtres = filtreDataContrat;

            // The view is refreshed and the summary text rebuilt. The edited flag is cleared
            // because the screen now matches the saved state, while ModificationFiltre is set
            // because Items have not yet been reloaded with this filter.
            Filtres.Refresh();
            this.MettreAJourContenuFiltreAvance(Entity.Filtres);
            this.FiltreVisuelManagerModule.EstEditeFiltre = false;
            this.ModificationFiltre = true;
        }

        /// <inheritdoc />
        protected override void BeginEditInternal(Data.EditState state)
        {
            // Base bookkeeping runs first; only a real edit state (not None) marks the window
            // state as edited.
            base.BeginEditInternal(state);
            //Si EditState differente de None, nous notifions le changement d'edition
            if (state != Data.EditState.None)
            {
                this.FiltreVisuelManagerModule.EstEditeFiltre = true;
            }
        }

        /// <summary>
        /// Se produit pour compléter les informations à mémoriser par le manager.
        /// </summary>
        /// <param name="sender">Instance qui lève l'événement.</param>
        /// <param name="e">Arguments d'événements.</param>
        private void FiltreVisuelManagerModule_RenseignerDictionnaireSaisies(object sender, EtatFenetreEventArgs e)
        {
            // Saving contributes only a valid filter. When validation fails, no filter entry is
            // added, and a later restore of that state skips the filter.
            if (this.Validate(System.Globalization.CultureInfo.CurrentUICulture))
            {
                //On termine les modifications s'il y en a et on signale que le filtre a été modifié s'il l'a été
                if (this.IsEditing)
                {
                    // Pending edits are committed before serializing so the saved filter includes
                    // them, and the dashboard is flagged as showing rows that no longer match the
                    // filter.
                    this.EndEdit();
                    this.ModificationFiltre = true;
                }
                //On sérialise le filtre
                FiltreTableauBordGRC filtreSerialisation = ObtenirFiltreEpure(false);
                // Passes false, so parameterized advanced filters are saved as defined, without
                // asking the user for parameter values.
                e.DictionnaireSaisie.Add(CommonCst.EtatFenetreZoneDeSaisieFiltreKey, EtatFenetreHelper.Serialiser(filtreSerialisation));
            }
        }

        /// <summary>
        /// Récupérer le filtre epuré du tableau de bord GRC.
        /// </summary>
        /// <returns>Retourner le filtre tableau de bord GRC.</returns>
        protected FiltreTableauBordGRC ObtenirFiltreEpure(bool conserverFiltresAvances)
        {
            // Copie du filtrage initial, une fois la fiche ouverte
            List<FilterElement> fieldValues = Entity.Filtres.ListeElementsFiltrage.DeepCopy();
            // The field descriptions are deep-copied too, so filling in parameters or trimming
            // fields never alters the lists shown on screen.
            List<FilterField> fieldInfos = Entity.Filtres.ListeChampsFiltrage.DeepCopy();

            // The copy starts from the view's current values (UpdatingEntity), while its lists are
            // later replaced by the deep copies taken from the committed entity.
            FiltreTableauBordGRC filtre = Filtres.UpdatingEntity.DeepCopy();

            // Only the query path (AppliquerFiltre passes true) resolves parameters; the save path
            // keeps them unresolved.
            if (conserverFiltresAvances)
            {
                // Looks through each element's group for a filter marked ToBeDefined, meaning its
                // value must be asked for before querying; the flag stays true once any is found.
                bool paramDetectes = false;
                foreach (FilterElement filterElement in fieldValues)
                {
                    foreach (FilterElement filter in filterElement.Group.Filters)
                    {
                        if (filter.Filter != null && filter.Filter.ToBeDefined)
                        {
                            paramDetectes = true;
                            break;
                        }
                    }
                }

                IList<FilterElement> fieldValuesTemp;
                // Localized prompt shown by the parameter dialog when asking for the missing
                // values.
                string message = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.DefinirValeurPourParametre");
                // Parameters are asked for only when some were found. If TryCompleteFilter returns
                // false, the copy goes back with its own lists from UpdatingEntity instead of the
                // copied ones.
                if (paramDetectes && !AdvancedFilterParametersHelper.TryCompleteFilter(fieldValues, message, fieldInfos, out fieldValuesTemp))
                {
                    return filtre;
                }
            }

            //Epurer les champs et les filtres
            filtre.ListeChampsFiltrage.Clear();
            filtre.ListeChampsFiltrage.AddRange(fieldInfos);

            filtre.ListeElementsFiltrage.Clear();
            filtre.ListeElementsFiltrage.AddRange(fieldValues);

            return filtre;
        }

        /// <summary>
        ///  Initialiser les infos des colonnes de champs d'évènement GRC.
        /// </summary>
        /// <returns> List of filter field</returns>
        public static List<FilterField> InitialiserInfosColonnesChampsTableauBordGRC()
        {
            // Static so that column descriptions can be obtained without an instance;
            // OnInitialized stores the result in InfosColonnesChampsEvenements.
            return GRCUIRules.DonnerInfosColonnesChampsEvenement();
        }

        /// <summary>
        /// Sauvegarde du filtre avec la fenetre d'enregistrement.
        /// </summary>
        /// <param name="e">Arguments d'événements.</param>
        public void SauvegarderFiltre(CancelEventArgs e)
        {
            // Sets the manager's saved-state id to null, the same reset the empty-filter command
            // performs.
            FiltreVisuelManagerModule.EtatFenetreId = null;
            if (FiltreVisuelManagerModule.EtatFenetreId != null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Initialiser le filtre initial.
        /// </summary>
        private static void InitialiserFiltreInitial(FiltreTableauBordGRC filtre)
        {
            // Removes all advanced elements and centres a two-year window on the working date: for
            // working date D, DateDebut is D minus one year and DateFin is D plus one year, with
            // AddYears turning a 29 February into 28 February.
            filtre.ListeElementsFiltrage.Clear();
            filtre.DateDebut = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail.AddYears(-1);
            filtre.DateFin = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail.AddYears(1);
        }

        /// <summary>
        /// Mettre à jour le contenu du filtre avancé.
        /// </summary>
        /// <param name="filtre">Filtre relation.</param>
        private void MettreAJourContenuFiltreAvance(FiltreTableauBordGRC filtre)
        {
            // Null or empty element lists give the localized no-filter text; otherwise the
            // elements are rendered as a readable expression using the field descriptions to name
            // the columns.
            if (!filtre.ListeElementsFiltrage.IsNullOrEmpty())
            {
                ContenuFiltreAvance = InstanceFor<FilterLiteralExpressionAdapter>().GetLiteralExpression(filtre.ListeElementsFiltrage, filtre.ListeChampsFiltrage);
            }
            else
            {
                ContenuFiltreAvance = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.AucunFiltreAvancé");
            }
        }

        /// <summary>
        /// Appliquer le filtre.
        /// </summary>
        private void AppliquerFiltre()
        {
            // The four steps passed to Start match the four ProgressOne calls below: list cleared,
            // parameters built, response handled, and rows selected.
            Wait.ShowWaitStatus();
            Wait wait = new Wait();

            string traitementEnCours = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.TraitementEnCours");
            wait.Start(default(WaitDialogMode), default(WaitOptions), 4, traitementEnCours, traitementEnCours);
            try
            {
                // Clearing first means a failed check or a null stream leaves the list empty
                // instead of showing stale rows.
                this.Entity.Items.Clear();
                wait.ProgressOne();

                EvenementGRCParameters parameters = new EvenementGRCParameters();
                parameters.TypeTiers = TypeTiers;
                // Passing true may open the parameter dialog before the service call, so the user
                // fills in ToBeDefined values at query time.
                parameters.Filtre = ObtenirFiltreEpure(true);

                wait.ProgressOne();

                EvenementGRCStreamResponse responseEvenementGRCStream = ServiceProviderHelper<Lanlavik.GC.GestionCom.GRC.IGRCStreamingService>.Instance.ChargerListeEvenements(parameters);
                // Rows are replaced only when the business result passes CheckBusinessResult and a
                // stream came back; otherwise ModificationFiltre stays as it was.
                if (this.CheckBusinessResult(responseEvenementGRCStream.Br) && responseEvenementGRCStream.Stream != null)
                {
                    // The stream holds a serialized List<EvenementGRCListe>, which is read in one
                    // call and appended to the cleared list.
                    DataContractSerializer dcs = new DataContractSerializer(typeof(List<EvenementGRCListe>));
                    List<EvenementGRCListe> relations = (List<EvenementGRCListe>)dcs.ReadObject(responseEvenementGRCStream.Stream);
                    this.Entity.Items.AddRange(relations);
                    // DeferRefresh batches the sort changes into one refresh.
                    using (Items.DeferRefresh())
                    {
                        // A default sort is added only when the user has none: Date descending,
                        // then CodeTiers ascending, so two rows on the same date appear with code
                        // A before code B.
                        if (Items.SortDescriptions.IsEmpty())
                        {
                            Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Date", System.ComponentModel.ListSortDirection.Descending));
                            Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("CodeTiers", System.ComponentModel.ListSortDirection.Ascending));
                        }
                    }
                    Items.Refresh();

                    // Reset only here, after a successful load, which turns InformationFiltre back
                    // to Normal unless the filter is still being edited.
                    this.ModificationFiltre = false;
                }

                // Runs even after a failed load. Moving to the first row raises CurrentItemChange,
                // which points the information sheet at that row's tiers.
                Items.MoveCurrentToFirst();
                wait.ProgressOne();

                // Every row ends up selected, so the mail, mailing and delete commands act on the
                // whole result unless the user narrows the selection.
                Items.SelectAll();
                wait.ProgressOne();
            }
            finally
            {
                // The wait dialog is closed even if the service call or deserialization throws.
                wait.Stop();
            }
        }

        #region commandes de la fenetre

        #region commande imprimer

        /// <summary>
        /// Retourne la commande imprimer.
        /// </summary>
        public ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }

        /// <summary>
        /// Cette propriété commande l'affichage de la fenetre d'impression.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> ImprimerCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("ImprimerCommand", ImprimerCommandProperty_Execute);

        /// <summary>
        /// Printing is delegated to the grid behind ITableauBordPlanning; nothing happens while no
        /// grid is attached.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            if (e.EntityView.ITableauBordPlanning != null)
            {
                e.EntityView.ITableauBordPlanning.ImprimerGrilleListeRelation();
            }
        }
        #endregion commande imprimer

        #region commande exporter press

      

        /// <summary>
        /// Retourne la commande Exporter dans le presse-papiers.
        /// </summary>
        public ViewCommand ExporterPressePapierCommand
        {
            get { return GetValue(ExporterPressePapierCommandProperty); }
        }

        /// <summary>
        /// Cette propriété commande l'exportation dans le presse-papiers.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> ExporterPressePapierCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("ExporterPressePapierCommand", ExporterPressePapierCommandProperty_Execute);

        /// <summary>
        /// Copies the grid's selected rows to the clipboard through the attached grid; does nothing
        /// while none is attached.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void ExporterPressePapierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            if (e.EntityView.ITableauBordPlanning != null)
            {
                e.EntityView.ITableauBordPlanning.CopierSelectionGrilleListeRelationDansPressePapiers();
            }
        }
        #endregion commande exporter press

        #region commande exporter Excel



        /// <summary>
        ///  Retourne la commande Exporter dans Excel
        /// </summary>
        public ViewCommand ExporterExcelCommand
        {
            get { return GetValue(ExporterExcelCommandProperty); }
        }

        /// <summary>
        /// Cette propriété commande l'exportation dans Excel.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> ExporterExcelCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("ExporterExcelCommand", ExporterExcelCommandProperty_Execute, ExporterExcelCommandProperty_CanExecute, CanExecuteTrigger.DependsProperty);

        /// <summary>
        /// Re-evaluated when dependent properties change (DependsProperty trigger); false while no
        /// grid is attached or while the grid reports that export is unavailable.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void ExporterExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieTableauBordPlanningModule> e)
        {
            e.CanExecute = e.EntityView.ExporterContenuGrilleDansExcelCanExecuteCommande();
        }

        /// <summary>
        /// Both conditions must hold: an attached grid and its own export flag.
        /// </summary>
        private bool ExporterContenuGrilleDansExcelCanExecuteCommande()
        {
            return (this.ITableauBordPlanning != null && this.ITableauBordPlanning.ExporterContenuGrilleDansExcelCanExecute);
        }

        /// <summary>
        /// Exports the grid contents to Excel through the attached grid; the CanExecute handler
        /// above normally keeps this from running without one.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void ExporterExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            if (e.EntityView.ITableauBordPlanning != null)
            {
                e.EntityView.ITableauBordPlanning.ExporterContenuGrilleListeRelationDansExcel();
            }
        }
        #endregion commande exporter Excel

        #region commande Envoyer Mail

        /// <summary>
        /// Retourne la commande Envoyer Mail.
        /// </summary>
        public ViewCommand EnvoyerMailCommand
        {
            get { return GetValue(EnvoyerMailCommandProperty); }
        }

        /// <summary>
        /// Commande Envoyer Mail.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> EnvoyerMailCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("EnvoyerMailCommand", EnvoyerMailCommandProperty_Execute);


        /// <summary>
        /// Tiers ids of the selected rows are made distinct, so three rows for two tiers give two
        /// ids. An empty selection only shows a warning. The result is then checked, and a non-null
        /// Value triggers a reload.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void EnvoyerMailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            // On recupère le ou les Ids des tiers liés aux relations sélectionnées.
            List<Guid> listeTiersIds = e.EntityView.Items.SelectedItems.Select(x => x.Entity.TiersID).Distinct().ToList();

            if (!listeTiersIds.Any())
            {
                DialogBox.Warning(BusinessErrorResGestionCom.TableauDeBordGRC.ActionNecessitantAuMoinsUneRelationSelectionnee);
                return;
            }

            //on ouvre le mail avec Outlook.
            BusinessResult<Lanlavik.Data.Messaging.Message> result = EnvoiMailHelper.OuvrirEnvoiEmail(listeTiersIds);
            //S'il y a une erreur on vient metre à jour le tableau de bord avec les informations chargées à travir de l'erreur.
            e.EntityView.CheckBusinessResult(result);
            //S'il n'y a pas de d'erreur on actualise le tableau de bord avec les informations du filtre courant.
            if (result.Value != null)
            {
                // Reloads with the current filter so that the event recorded by the mail appears
                // in the list.
                e.EntityView.AppliquerFiltre();
            }
        }
        #endregion commande Envoyer Mail

        #region Commande MailingEtiquettes

        /// <summary>
        /// Retourne la commande Mailing/Etiquettes.
        /// </summary>
        public ViewCommand MailingEtiquettesCommand
        {
            get { return GetValue(MailingEtiquettesCommandProperty); }
        }

        /// <summary>
        /// Cette propriété commande l'ouverture de la fenetre de Mailing.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> MailingEtiquettesCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("MailingEtiquettesCommand", MailingEtiquettesCommandProperty_Execute);

        /// <summary>
        /// Needs at least one selected row; ids are made distinct. Any open mailing window is
        /// closed first, so the new one opens with this selection and the client or supplier
        /// setting. Any other tier kind opens nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void MailingEtiquettesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            List<Guid> listeTiersIds = e.EntityView.Items.SelectedItems.Select(x => x.Entity.TiersID).Distinct().ToList();

            if (!listeTiersIds.Any())
            {
                DialogBox.Warning(BusinessErrorResGestionCom.TableauDeBordGRC.ActionNecessitantAuMoinsUneRelationSelectionnee);
                return;
            }

            SaisieCourrierMailingFormProxy.Instance.FermerFenetre();

            if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
            {
                SaisieCourrierMailingFormProxy.Instance.Show(new InfosOuvertureCourrierMailingUI() { ListeClientFournisseurIds = listeTiersIds, ParamCourrierMailing = ParamCourrierMailingEnum.ParamClient });
            }
            if (e.EntityView.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                SaisieCourrierMailingFormProxy.Instance.Show(new InfosOuvertureCourrierMailingUI() { ListeClientFournisseurIds = listeTiersIds, ParamCourrierMailing = ParamCourrierMailingEnum.ParamFournisseur });
            }

            // The reload runs after every path that passes the selection check, without waiting on
            // any dialog result.
            e.EntityView.AppliquerFiltre();
        }

        #endregion commande Mailing/Etiquettes

        #region commande Nouveau RendezVous

        /// <summary>
        /// Retourne la commande Nouveau Rendez-vous.
        /// </summary>
        public ViewCommand RendezVousCommand
        {
            get { return GetValue(RendezVousCommandProperty); }
        }

        /// <summary>
        /// Commande Nouveau rendez-vous.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> RendezVousCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("RendezVousCommand", RendezVousCommandProperty_Execute);

        /// <summary>
        /// The new meeting is prefilled with the tier kind and, when the service returns it, the
        /// current user's collaborator id. A failed lookup is reported by CheckBusinessResult, and
        /// the dialog still opens without an id. Only an Ok result reloads the list.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void RendezVousCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            ConteneurDonneesGRC conteneurDonneesGrc = new ConteneurDonneesGRC();

            if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
            {
                conteneurDonneesGrc.TypeTiers = TypeTiersEnum.Client;
            }
            else if (e.EntityView.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                conteneurDonneesGrc.TypeTiers = TypeTiersEnum.Fournisseur;
            }

            //Récupérer l'identifiant du collaborateur => envoyer au formulaire la liste des ouvertures disponibles
            BusinessResult<Guid> collaborateurIdResult = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);

            if (e.EntityView.CheckBusinessResult(collaborateurIdResult))
            {
                conteneurDonneesGrc.ListeCollaId.Add(collaborateurIdResult.Value);
            }

            if (SaisieRendezVousGRCFormProxy.Instance.ShowDialog(conteneurDonneesGrc) == DialogResult.Ok)
            {
                e.EntityView.AppliquerFiltre();
            }
        }

        #endregion commande Nouveau Rendez-vous

        #region commande Nouvelle tache

        /// <summary>
        /// Retourne la commande Nouvelle tâche.
        /// </summary>
        public ViewCommand CreerTacheCommand
        {
            get { return GetValue(CreerTacheCommandProperty); }
        }

        /// <summary>
        /// Commande Créer Tâche.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> CreerTacheCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("CreerTacheCommand", CreerTacheCommandProperty_Execute);

        /// <summary>
        /// Same flow for a new task: tier kind, collaborator id when available, and a reload only
        /// after Ok.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void CreerTacheCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            ConteneurDonneesGRC conteneurDonneesGrc = new ConteneurDonneesGRC();

            if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
            {
                conteneurDonneesGrc.TypeTiers = TypeTiersEnum.Client;
            }
            else if (e.EntityView.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                conteneurDonneesGrc.TypeTiers = TypeTiersEnum.Fournisseur;
            }

            //Récupérer l'identifiant du collaborateur => envoyer au formulaire la liste des ouvertures disponibles
            BusinessResult<Guid> collaborateurIdResult = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);

            if (e.EntityView.CheckBusinessResult(collaborateurIdResult))
            {
                conteneurDonneesGrc.ListeCollaId.Add(collaborateurIdResult.Value);
            }

            if (SaisieTacheGRCFormProxy.Instance.ShowDialog(conteneurDonneesGrc) == DialogResult.Ok)
            {
                e.EntityView.AppliquerFiltre();
            }
        }

        #endregion commande Nouvelle tache

        #region commande Autre relation

        /// <summary>
        /// Retourne la commande Autre relation.
        /// </summary>
        public ViewCommand AutreRelationCommand
        {
            get { return GetValue(AutreRelationCommandProperty); }
        }

        /// <summary>
        /// Commande Autre relation.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> AutreRelationCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("AutreRelationCommand", AutreRelationCommandProperty_Execute);

        /// <summary>
        /// Same flow for other relations (mail, letter, call), except that the collaborator id is
        /// added only when CheckBusinessResult passes and IsSuccess is true.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void AutreRelationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            ConteneurDonneesGRC conteneurDonneesGrc = new ConteneurDonneesGRC();

            if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
            {
                conteneurDonneesGrc.TypeTiers = TypeTiersEnum.Client;
            }
            else if (e.EntityView.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                conteneurDonneesGrc.TypeTiers = TypeTiersEnum.Fournisseur;
            }

            //Récupérer l'identifiant du collaborateur => envoyer au formulaire la liste des ouvertures disponibles
            BusinessResult<Guid> collaborateurIdResult = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);

            if (e.EntityView.CheckBusinessResult(collaborateurIdResult) && collaborateurIdResult.IsSuccess)
            {
                conteneurDonneesGrc.ListeCollaId.Add(collaborateurIdResult.Value);
            }

            if ((SaisieAutreGRCFormProxy.Instance.ShowDialog(conteneurDonneesGrc) == DialogResult.Ok))
            {              
                e.EntityView.AppliquerFiltre();
            }
        }

        #endregion commande Autre relation

        #region commande Modifier Relation

        /// <summary>
        /// Retourne la commande ModifierRelation.
        /// </summary>
        public ViewCommand ModifierRelationCommand
        {
            get { return GetValue(ModifierRelationCommandProperty); }
        }

        /// <summary>
        /// Commande Modifier Relation.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> ModifierRelationCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("ModifierRelationCommand", ModifierRelationCommandProperty_Execute);

        /// <summary>
        /// Exactly one selected row is required: zero and several each show their own warning
        /// before ModifierRelation is reached.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void ModifierRelationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            if (e.EntityView.Items.SelectedItems.Count == 0)
            {
                DialogBox.Warning(BusinessErrorResGestionCom.TableauDeBordGRC.ModificationSansRelationSelectionnee);
                return;
            }
            if (e.EntityView.Items.SelectedItems.Count > 1)
            {
                DialogBox.Warning(BusinessErrorResGestionCom.TableauDeBordGRC.ModificationAvecPlusieursRelationsSelectionnees);
                return;
            }

            e.EntityView.ModifierRelation(false);
        }

        /// <summary>
        /// Methode pour modifier une relation.
        /// </summary>
        public void ModifierRelation(bool ouvertureParDoubleClick)
        {
            EvenementGRCListe relation;
            // A double click opens the current row; the command path opens the first selected row,
            // which the command has checked is the only one.
            if (ouvertureParDoubleClick)
            {
                relation = Items.CurrentItem.Entity;
            }
            else
            {
                relation = this.Items.SelectedItems.First().Entity;
            }

            // A row with an empty event id opens no form.
            if (!relation.IdEvenement.IsNullOrEmpty())
            {
                DialogResult result = DialogResult.None;
                ConteneurDonneesGRC conteneurDonnees = new ConteneurDonneesGRC() { Identifiant = relation.IdEvenement };

                // Relation opens the meeting form, Tache the task form, and Mail, Lettre and Appel
                // the other-relation form. Any other type leaves result at None, so nothing is
                // reloaded.
                switch (relation.TypeEvenement)
                {
                    //Relation
                    case GRCTypeEvenementEnum.Relation:
                        result = SaisieRendezVousGRCFormProxy.Instance.ShowDialog(conteneurDonnees);
                        break;

                    //Tache
                    case GRCTypeEvenementEnum.Tache:
                        result = SaisieTacheGRCFormProxy.Instance.ShowDialog(conteneurDonnees);
                        break;
                    case GRCTypeEvenementEnum.Mail:
                    case GRCTypeEvenementEnum.Lettre:
                    case GRCTypeEvenementEnum.Appel:
                        result = SaisieAutreGRCFormProxy.Instance.ShowDialog(conteneurDonnees);
                        break;
                }

                if (result == DialogResult.Ok)
                {
                    this.AppliquerFiltre();
                }
            }
        }
        #endregion commande Modifier Relation

        #region Commande Supprimer

        /// <summary>
        /// Retourne la commane suppression relation.
        /// </summary>
        public ViewCommand SuppressionRelationCommand
        {
            get { return GetValue(SuppressionRelationCommandProperty); }
        }

        /// <summary>
        /// Commande Supprimer relation.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> SuppressionRelationCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("SuppressionRelationCommand", SuppressionRelationCommandProperty_Execute);

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void SuppressionRelationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            // Ids are not made distinct; one id is taken for each selected row.
            List<Guid> relationsIdslist = e.EntityView.Items.SelectedItems.Select(x => x.Entity.IdEvenement).ToList();
            string contenuConfirmation = string.Empty;

            if (relationsIdslist.Count == 0)
            {
                DialogBox.Warning(BusinessErrorResGestionCom.TableauDeBordGRC.ModificationSansRelationSelectionnee);
                return;
            }

            // One id uses the single-item confirmation; several use the plural text with the
            // number of selected rows filled in.
            if (relationsIdslist.Count == 1)
            {
                contenuConfirmation = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.ConfirmationSuppression");
            }
            else if (relationsIdslist.Count > 1)
            {
                contenuConfirmation = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.ConfirmationSuppressionPlusieurs", e.EntityView.Items.SelectedItems.Count);
            }
            if ((DialogBox.ShowMessage(contenuConfirmation, MessageBoxButton.YesNo) == MessageBoxResult.Yes) && relationsIdslist.Any())
            {
                // The deletion result is reported by CheckBusinessResult, but the synchronization
                // loop and the reload still run after it.
                BusinessResult bilanSupresion = ServiceProviderHelper<Lanlavik.GC.GestionCom.GRC.IGRCService>.Instance.SupprimerListeRelation(relationsIdslist);
                e.EntityView.CheckBusinessResult(bilanSupresion);

                foreach (Guid idRelation in relationsIdslist)
                {
                    // Each deleted id is passed to the interop proxy with the Relation event type.
                    ActionComInteropServiceProxy.Instance.SynchroniserEvenement(idRelation, GRCTypeEvenementEnum.Relation);
                }

                e.EntityView.AppliquerFiltre();
            }
        }

        #endregion Commande Supprimer

        /// <summary>
        /// Retourne la commande Appliquer filtre.
        /// </summary>
        public ViewCommand AppliquerFiltreCommand
        {
            get { return GetValue(AppliquerFiltreCommandProperty); }
        }

        /// <summary>
        /// Commande Appliquer filtre.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> AppliquerFiltreCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("AppliquerFiltreCommand", AppliquerFiltreCommandProperty_Execute);

        /// <summary>
        /// Nothing happens when the filter does not validate. Otherwise EndEdit commits the edits
        /// before AppliquerFiltre builds its query, and the filter sheet is then closed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void AppliquerFiltreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            //validation et application du filtre
            if (e.EntityView.Filtres.Validate(CultureInfo.CurrentUICulture))
            {
                e.EntityView.Filtres.EndEdit();
                e.EntityView.AppliquerFiltre();
                e.EntityView.EstFicheFiltreOuverte = false;
            }
        }

        /// <summary>
        /// Retourne la commande Vider filtre.
        /// </summary>
        public ViewCommand ViderFiltresCommand
        {
            get { return GetValue(ViderFiltresCommandProperty); }
        }

        /// <summary>
        /// Commande Vider filtre.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> ViderFiltresCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("ViderFiltresCommand", ViderFiltresCommandProperty_Execute);

        /// <summary>
        /// Cancels pending edits and installs a brand-new filter. InitialiserFiltreInitial is not
        /// called here, so the dates keep the new filter's own defaults instead of the two-year
        /// window. The column descriptions are copied in, the rows are cleared, the dashboard is
        /// flagged as modified, and it is detached from the saved state id.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void ViderFiltresCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            e.EntityView.Filtres.CancelEdit();
            e.EntityView.Items.CancelEdit();
            e.EntityView.Entity.Filtres = new FiltreTableauBordGRC();
            e.EntityView.Entity.Filtres.ListeChampsFiltrage.AddRange(e.EntityView.InfosColonnesChampsEvenements);
            e.EntityView.MettreAJourContenuFiltreAvance(e.EntityView.Entity.Filtres);

            e.EntityView.Entity.Items.Clear();
            e.EntityView.Filtres.Refresh();
            e.EntityView.Items.Refresh();

            e.EntityView.EndEdit();
            e.EntityView.RaisePropertiesChanged();

            e.EntityView.ModificationFiltre = true;
            e.EntityView.FiltreVisuelManagerModule.EtatFenetreId = null;
        }

        /// <summary>
        /// Retourne la commande Ouvrir filtre avancé.
        /// </summary>
        public ViewCommand OuvrirFiltreAvanceCommand
        {
            get { return GetValue(OuvrirFiltreAvanceCommandProperty); }
        }

        /// <summary>
        /// Commande ouvrir filtre avancé.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> OuvrirFiltreAvanceCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("OuvrirFiltreAvanceCommand", OuvrirFiltreAvanceCommandProperty_Execute);

        /// <summary>
        /// The parameter button is enabled for advanced filters with parameters. estFiltreInitial
        /// records whether there were elements before the dialog, so that the Ok branch can tell
        /// when the user removed all of them.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void OuvrirFiltreAvanceCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            //J'autorise le bouton parametre
            AdvancedFilterFunctions.RightAccessToAdvancedFiltersWithParametersFunction.RightType = RightType.Selectable;

            using (AdvancedFilterForm dialog = new AdvancedFilterForm(e.EntityView))
            {
                bool estFiltreInitial = true;
                if (!e.EntityView.Filtres.Entity.ListeElementsFiltrage.IsNullOrEmpty())
                {
                    estFiltreInitial = false;
                }
                // The field list is rebuilt from the column descriptions on every opening, so the
                // editor always offers the same fields.
                e.EntityView.Filtres.Entity.ListeChampsFiltrage.Clear();
                e.EntityView.Filtres.Entity.ListeChampsFiltrage.AddRange(e.EntityView.InfosColonnesChampsEvenements);

                // After Ok, the element list that was passed in is read back. If it is non-empty,
                // the summary is re-rendered and both flags are set. If it is empty, the no-filter
                // text is shown and the flags are set only when elements existed before; empty
                // before and after sets nothing. Cancel updates nothing.
                if (dialog.ShowDialog(e.EntityView.Filtres.Entity.ListeElementsFiltrage, e.EntityView.Filtres.Entity.ListeChampsFiltrage, true) == DialogResult.Ok)
                {
                    if (!e.EntityView.Filtres.Entity.ListeElementsFiltrage.IsNullOrEmpty())
                    {
                        e.EntityView.ContenuFiltreAvance = e.EntityView.InstanceFor<FilterLiteralExpressionAdapter>().GetLiteralExpression(e.EntityView.Filtres.Entity.ListeElementsFiltrage, e.EntityView.Filtres.Entity.ListeChampsFiltrage);

                        e.EntityView.ModificationFiltre = true;
                        e.EntityView.FiltreVisuelManagerModule.EstEditeFiltre = true;
                    }
                    else
                    {
                        e.EntityView.ContenuFiltreAvance = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.AucunFiltreAvancé");
                        if (!estFiltreInitial)
                        {
                            e.EntityView.ModificationFiltre = true;
                            e.EntityView.FiltreVisuelManagerModule.EstEditeFiltre = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retourne la commande Consulter fiche tiers client ou fournisseur.
        /// </summary>
        public ViewCommand ConsulterFicheCommand
        {
            get { return GetValue(ConsulterFicheCommandProperty); }
        }

        /// <summary>
        /// Commande consulter fiche client ou fournisseur.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTableauBordPlanningModule> ConsulterFicheCommandProperty = new ViewCommandProperty<SaisieTableauBordPlanningModule>("ConsulterFicheCommand", ConsulterFicheCommandProperty_Execute);

        /// <summary>
        /// CodeTiers values are made distinct, so several rows of the same tiers still count as
        /// one. No rows and several different tiers each show a warning.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Validé par @XX 14/04/2015")]
        private static void ConsulterFicheCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTableauBordPlanningModule> e)
        {
            //Liste distincte de codesTiers des relations selectionnées
            List<string> codesTiersselected = e.EntityView.Items.SelectedItems.Select(x => x.Entity.CodeTiers).Distinct().ToList();

            if (codesTiersselected.Count == 0)
            {
                DialogBox.Warning(BusinessErrorResGestionCom.TableauDeBordGRC.ActionNecessitantAuMoinsUneRelationSelectionnee);
                return;
            }
            if (codesTiersselected.Count > 1)
            {
                DialogBox.Warning(BusinessErrorResGestionCom.TableauDeBordGRC.ConsultationTiersAvecPlusieursRelationsSelectionnees);
                return;
            }
            // The single remaining code opens the client form for Client or the supplier form for
            // Fournisseur; any other tier kind opens neither.
            ParamClientFournisseurUI paramClientFrs = new ParamClientFournisseurUI() { CodeTiers = codesTiersselected[0] };

            if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
            {
                SaisieClientFormProxy.Instance.Show(paramClientFrs);
            }
            if (e.EntityView.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                SaisieFournisseurFormProxy.Instance.Show(paramClientFrs);
            }
        }
        #endregion commandes de la fenetre

        /// <summary>
        ///  Propriété protégé permettant de retourner
        /// l'instance de l'objet Entity sur laquelle on va realiser ses opérations.
        /// </summary>
        public static readonly EntityInstanceProperty<TableauBordPlanningUI, SaisieTableauBordPlanningModule> TableauBordPlanningUIUIViewInstance = new EntityInstanceProperty<TableauBordPlanningUI, SaisieTableauBordPlanningModule>();

        /// <summary>
        /// Retourne les propriétés liés à la liste des relations.
        /// </summary>
        public static readonly EntityListProperty<SaisieTableauBordPlanningModule, EvenementGRCListe, EvenementGRCListeView> ItemsProperty = new EntityListProperty<SaisieTableauBordPlanningModule, EvenementGRCListe, EvenementGRCListeView>("Items");

        /// <summary>
        /// Retourne les propriétés des filtre du tableau de bord.
        /// </summary>
        public static readonly EntityReferenceProperty<SaisieTableauBordPlanningModule, FiltreTableauBordGRC, FiltreTableauBordGRCView> FiltresProperty = new EntityReferenceProperty<SaisieTableauBordPlanningModule, FiltreTableauBordGRC, FiltreTableauBordGRCView>("Filtres");

        /// <summary>
        /// Retourne les proriétes liés au contenu du filtre avancé.
        /// </summary>
        public static readonly ViewValueProperty<SaisieTableauBordPlanningModule, string> ContenuFiltreAvanceProperty = new ViewValueProperty<SaisieTableauBordPlanningModule, string>("ContenuFiltreAvance");

        /// <summary>
        /// Retourne les proriétes liés à la modification du filtre.
        /// </summary>
        public static readonly ViewValueProperty<SaisieTableauBordPlanningModule, bool> ModificationFiltreProperty = new ViewValueProperty<SaisieTableauBordPlanningModule, bool>("ModificationFiltre");

        /// <summary>
        /// Retourne les proriétes liés à l'état de la fiche du filtre (ouverte ou fermée).
        /// </summary>
        public static readonly ViewValueProperty<SaisieTableauBordPlanningModule, bool> EstFicheFiltreOuverteProperty = new ViewValueProperty<SaisieTableauBordPlanningModule, bool>("EstFicheFiltreOuverte", true);
    }
}
