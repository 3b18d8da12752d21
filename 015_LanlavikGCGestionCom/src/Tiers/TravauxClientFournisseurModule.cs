/*
 * Drives a two-tab screen for client or supplier third parties (tiers): a main list loaded from a
 * service through a visual filter and an advanced filter, and a temporary working list built from
 * rows picked in the main list. Concrete subclasses supply the filter entities, the loading call,
 * the column dictionary and the per-tier actions. This base wires the view commands, the tab and
 * panel visibilities, and window-state persistence through an EtatFenetreManagerModule created in
 * Init. Applying a filter ORs the load flags of the dynamic columns, strips the filter in
 * ObtenirFiltreEpure, calls ChargerListe from LoadEntities and caches the result, so adding a
 * column reloads only when it needs flags not yet loaded. Many commands first pass
 * VerifierItemsSelectionnes, which checks the active tab's selection or current row and blocks
 * main-list actions while a temporary list exists.
 */
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.CFGIP.General.Libelles.UI;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Rights;
using Lanlavik.Data.FormatState;
using Lanlavik.Data.Messaging;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn;
using Lanlavik.GC.CommonEntities;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Mail;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.UIContracts;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Test.Windows.Controls.AdvancedFilter;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.AdvancedFilter;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Tiers.Contacts;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Specialized;
using Lanlavik.Windows.Prototype.CFGIP;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur;
using System.Runtime.Serialization;
using Action = System.Action;

namespace Lanlavik.GC.GestionCom.Tiers
{
    using Message = Lanlavik.Data.Messaging.Message;
    /// <summary>
    /// Classe de base pour les modules de travaux sur les tiers clients et fournisseurs (TravauxClientModule et TravauxFournisseurModule)
    /// </summary>
    /// <typeparam name="TSelf">Type du module implémentant cette classe de base.</typeparam>
    /// <typeparam name="TEntityListeTravaux">Type de liste des entités travaux sur les tiers clients/fournisseurs.</typeparam>
    /// <typeparam name="TEntityListeTravauxView">Type du adapteur des entités travaux sur les tiers clients/fournisseurs.</typeparam>
    /// <typeparam name="TEntityFiltreTravaux">Type de l'entité des filtres des travaux sur les tiers clients/fournisseurs.</typeparam>
    /// <typeparam name="TEntityFiltreTravauxView">Type de l'adapteur de l'entité des filtres des travaux sur les tiers clients/fournisseurs.</typeparam>
    /// <typeparam name="TEntityFiltreTravauxUI">Type de l'entité UI des filtres des travaux sur les tiers clients/fournisseurs.</typeparam>
    /// <typeparam name="TEntityFiltreTravauxUIView">Type de l'adapteur de l'entité UI des filtres des travaux sur les tiers clients/fournisseurs.</typeparam>
    /// <typeparam name="TTravauxModuleManager">Type du manager de du module implémentant cette classe de base.</typeparam>
    public abstract class TravauxClientFournisseurModule<TSelf, TEntityListeTravaux, TEntityListeTravauxView, TEntityFiltreTravaux, TEntityFiltreTravauxView, TEntityFiltreTravauxUI, TEntityFiltreTravauxUIView, TTravauxModuleManager>
        : UICustomModule<TravauxRacine<TEntityListeTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>, TTravauxModuleManager>, ISaisieAvecFiltreSurColonnesDynamiquesModule, ITravauxClientFournisseurModule
        where TSelf : TravauxClientFournisseurModule<TSelf, TEntityListeTravaux, TEntityListeTravauxView, TEntityFiltreTravaux, TEntityFiltreTravauxView, TEntityFiltreTravauxUI, TEntityFiltreTravauxUIView, TTravauxModuleManager>
        where TEntityListeTravaux : class, new()
        where TEntityListeTravauxView : EntityViewBase<TEntityListeTravaux>
        where TEntityFiltreTravaux : class, IClientFournisseurFiltre, new()
        where TEntityFiltreTravauxView : EntityViewBase<TEntityFiltreTravaux>
        where TEntityFiltreTravauxUI : class, IFiltreTravauxClientFournisseur<TEntityFiltreTravaux>, new()
        where TEntityFiltreTravauxUIView : EntityViewBase<TEntityFiltreTravauxUI>
        where TTravauxModuleManager : UIModuleManager, new()
    {        
        #region Accessibilité UI des bouttons
        #region  Filtre
        /// <summary>
        /// Reference property that wraps Entity.Filtres in its view adapter; the handlers below
        /// replace Entity.Filtres and then call Filtres.Refresh after each replacement.
        /// </summary>
        public static readonly EntityReferenceProperty<TravauxRacine<TEntityListeTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>, TSelf, TEntityFiltreTravauxUI, TEntityFiltreTravauxUIView> FiltresProperty =
            new EntityReferenceProperty<TravauxRacine<TEntityListeTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>, TSelf, TEntityFiltreTravauxUI, TEntityFiltreTravauxUIView>("Filtres");
        /// <summary>
        /// No setter: the filter is changed by assigning Entity.Filtres, never through this
        /// property.
        /// </summary>
        public TEntityFiltreTravauxUIView Filtres
        {
            get { return GetValue(FiltresProperty); }
        }
        
        #endregion
        #region Liste
        /// <summary>
        /// List property for the main result grid; LoadItems clears and refills Entity.Items and
        /// then refreshes this view.
        /// </summary>
        public static readonly EntityListProperty<TravauxRacine<TEntityListeTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>, TSelf, TEntityListeTravaux, TEntityListeTravauxView> ItemsProperty =
            new EntityListProperty<TravauxRacine<TEntityListeTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>, TSelf, TEntityListeTravaux, TEntityListeTravauxView>("Items");
        public ListView<TEntityListeTravauxView> Items
        {
            get { return GetValue(ItemsProperty); }
            private set { SetValue(ItemsProperty, value); }
        }
        #endregion
        #region Liste temporaire
        /// <summary>
        /// List property for the temporary working list, filled from rows selected in Items by
        /// AjouterAListeTemporaire and emptied by SupprimerListeTemporaireCommand; its IsEmpty and
        /// Count drive several visibility properties below.
        /// </summary>
        public static readonly EntityListProperty<TravauxRacine<TEntityListeTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>, TSelf, TEntityListeTravaux, TEntityListeTravauxView> ItemsTravailProperty =
           new EntityListProperty<TravauxRacine<TEntityListeTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>, TSelf, TEntityListeTravaux, TEntityListeTravauxView>("ItemsTravail");
        public ListView<TEntityListeTravauxView> ItemsTravail
        {
            get { return GetValue(ItemsTravailProperty); }
            private set { SetValue(ItemsTravailProperty, value); }
        }
        #endregion
        #endregion
        #region Propriétés (non UI)

        /// <summary>
        /// Cache pour les colonnes dynamiques
        /// </summary>
        private ExtendedDataGridFormatState _cacheColonnesDynamiquesFormatState;
        /// <summary>
        /// Cache pour les colonnes dynamiques
        /// </summary>
        public ExtendedDataGridFormatState CacheColonnesDynamiquesFormatState
        {
            // Holds the last grid state that LoadFormatState applied while no handler was
            // subscribed to AppliquerColonnesDynamiquesFormatState; it stays null until that
            // happens.
            get
            {
                return _cacheColonnesDynamiquesFormatState;
            }
        }
        /// <summary>
        /// Raised when the window state is saved; a handler fills the args' FormatState with the
        /// current dynamic-column layout, and if none does, no grid layout is saved.
        /// </summary>
        public event EventHandler<ColonnesDynamiquesFormatStateEventArgs> ChargerColonnesDynamiquesFormatState;

        /// <summary>
        /// Raised when a saved layout is loaded; with no handler the state is kept in the cache
        /// field instead.
        /// </summary>
        public event EventHandler<ColonnesDynamiquesFormatStateEventArgs> AppliquerColonnesDynamiquesFormatState;
        /// <summary>
        /// Annule le filtrage du module
        /// </summary>
        private bool _filtreAnnuler;

        /// <summary>
        /// Created once by Init and reused afterwards; it is null until OnInitialized runs, so
        /// EtatFenetreManager and the handlers that reach this manager throw NullReferenceException
        /// before then.
        /// </summary>
        private EtatFenetreManagerModule _filtreVisuelManagerModule;

        /// <summary>
        /// False until a saved filter or the default filter values have been loaded once;
        /// FiltreVisuelManager_ApresChargementFiltre uses it so that the first load only flags the
        /// filter as modified, while later loads reapply it at once.
        /// </summary>
        private bool _estDejaEntreEnSaisie;

        /// <summary>
        /// Owning module taken from the TravauxModuleOptions option in the constructor; when set,
        /// the window state is registered on it and it supplies the parent handlers repository.
        /// </summary>
        private MIBEVIOModule _moduleOwner;

        /// <summary>
        /// Interface de la fenêtre associée au module
        /// </summary>
        public ITravauxClientFournisseur ITravauxClientFournisseur { get; set; }

        /// <summary>
        /// Gestionnaire du filtre visuel
        /// </summary>
        public EtatFenetreManagerModule FiltreVisuelManagerModule
        {
            get
            {
                return _filtreVisuelManagerModule;
            }
        }

        /// <summary>
        /// Gestionnaire de l'état de la fenêtre
        /// </summary>
        public EtatFenetreManager EtatFenetreManager
        {
            get
            {
                // Throws while FiltreVisuelManagerModule is still null, that is before Init has
                // run.
                return FiltreVisuelManagerModule.EtatFenetreManager;
            }
        }
        #endregion
        #region Propriétés - ISaisieAvecFiltreSurColonnesDynamiquesModule

        /// <summary>
        /// Module parent du module.
        /// </summary>
        public MIBEVIOModule ModuleOwner
        {
            get
            {
                return _moduleOwner;
            }
        }

        /// <summary>
        /// Handlers repository de la window parente du module ou module parent.
        /// </summary>
        protected override IHandlersRepository ParentHandlersRepository
        {
            // Null when there is no owner or when the owner does not implement
            // IHandlersRepository, because of the as cast.
            get  {  return ModuleOwner as IHandlersRepository; }
        }
        #endregion  
        #region Méthodes
        #region Méthodes virtuelles
        /// <summary>
        /// Renvoi le libellé de fenetre du module
        /// </summary>
        protected abstract CommonCst.Fenetre Fenetre{ get; }

        /// <summary>
        /// Permet de populer les listes de valeurs avec les valeurs des zone libre (dans la filtre visuel ou avancé)
        /// </summary>
        /// <param name="listeValeursLibresTravauxTiers">Liste des valeurs des zones libres</param>
        /// <param name="filtre">Le filtre tiers GC à populé</param>
        protected void AjouterValeursZonesLibresAEntiteFiltrage(ListeValeursLibresTravauxTiers listeValeursLibresTravauxTiers, TEntityFiltreTravaux filtre)
        {
            // Reads the general third-party parameters on each call; if the result fails the check
            // or has no value, the filter is left without free-zone values.
            var retourParam = this.InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
            if(this.CheckBusinessResult(retourParam) && retourParam.Value != null)
            {
                TravauxClientFournisseurUIRules.ImplementerDictionnaireZonesLibresChoix(listeValeursLibresTravauxTiers, filtre, retourParam.Value.ListeZonesLibres);
            }
        }

        /// <summary>
        /// Permet de populer des liste de valeurs
        /// </summary>
        /// <param name="filtre">Filtre tiers à populé</param>
        protected virtual void AjouterValeursListeProduits(TEntityFiltreTravaux filtre)
        {
            
        }
        #endregion
        #region Méthodes de base
        /// <summary>
        /// Supplies a fresh default filter UI entity; used when the filter is cleared and when
        /// default filter values are loaded, and it must not be null because
        /// MettreAJourContenuFiltreAvance requires a non-null argument.
        /// </summary>
        protected abstract TEntityFiltreTravauxUI DonnerFiltreInitial();
        /// <summary>
        /// Rebuilds the filter UI entity from a deserialized filter, the visible contact means and
        /// the third-party parameters; called here only after both services succeeded.
        /// </summary>
        protected abstract TEntityFiltreTravauxUI InitialiserFiltreUI(TEntityFiltreTravaux filtre, IEnumerable<MoyenContact> listMoyenContact, ParamGenTiers paramGenTiers);
        
        /// <summary>
        /// Renvoi le dictionnaire des informations à charger en fonction du nom de la colonne
        /// notamment pour charger la liste ciente/fournisseur via le UIService (copie de la légende)
        /// </summary>
        protected abstract Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> InitialiserInfosColonnesChampsClientFournisseur();
        #endregion
        #region Méthodes - service
        /// <summary>
        /// Méthode permettant de charger la liste client/fournisseur via le UIService
        /// </summary>
        /// <param name="infosACharger">Liste des informations associées aux colonnes dynamiques</param>
        /// <param name="filtre">Filtre associé à la liste client/fournisseur</param>
        /// <returns></returns>
        protected abstract BusinessResult<List<TEntityListeTravaux>> ChargerListe(InfosAChargerClientFournisseurListeEnum infosACharger, TEntityFiltreTravaux filtre);

        /// <summary>
        /// Méthode permettant de nettoyer les filtres qui ne le nécessite
        /// </summary>
        /// <param name="filtre"></param>
        protected abstract void NettoyerFiltre(TEntityFiltreTravaux filtre);

        /// <summary>
        /// Méthode permettant d'exclure les éléments de la liste temporaire
        /// </summary>
        /// <param name="lancerSelection">Si le décochage est demandé par une commande (true) ou pour le filtrage (false)</param>
        protected abstract void ExclureElementsListeTemporaire(bool lancerSelection);

        /// <summary>
        /// Méthode obligatoire sur la liste temporaire
        /// Récupérer la liste des codes des éléments de la liste temporaire
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<string> RecupererListeCodeTiersSelectionnes();
        #endregion
        #region Méthodes commandes
        /// <summary>
        /// Per-tier actions implemented by each concrete module; the commands below call them, some
        /// after VerifierItemsSelectionnes and some directly.
        /// </summary>
        protected abstract void OuvrirSaisieTiers();
        protected abstract void ModifierTiers();
        protected abstract void ModifierTiersGroupe();
        protected abstract void OuvrirImprimersVers();
        protected abstract void OuvrirMailingEtiquettes();
        /// <summary>
        /// The returned list is modified in place by EnvoyerMailCommand, which appends contact
        /// identifiers to it.
        /// </summary>
        protected abstract List<Guid> RecupererListeIdTiersSelectionnes();
        protected abstract string DonnerNombreElementsSelectionnes();
        #endregion
        #region Méthodes Côtés clients - fournisseurs
        /// <summary>
        /// Consultation and document actions; the commands that call them run no selection check in
        /// this base, so any check is up to the subclass.
        /// </summary>
        protected abstract void OuvrirGrandLivreTiers();

        protected abstract void OuvrirVisualisationStockTiers();

        protected abstract void OuvrirHistoriqueTiers();
        
        protected abstract void OuvrirFactureTiers();

        protected abstract void OuvrirLivraisonTiers();

        protected abstract void OuvrirCommandeTiers();

        /// <summary>
        /// Back VisibiliteGroupeDocument and VibiliteGroupeConsultation and are evaluated on each
        /// read of those properties.
        /// </summary>
        protected abstract System.Windows.Visibility DonnerVibiliteGroupeDocument();

        protected abstract System.Windows.Visibility DonnerVibiliteGroupeConsultation();
        #endregion
        #endregion
        #region  Méthodes génériques
        /// <summary>
        /// Méthode pour le chargement de l'état des colonnes dynamiques
        /// </summary>
        /// <param name="eventArgs"></param>
        private void OnChargerColonnesDynamiquesFormatState(ColonnesDynamiquesFormatStateEventArgs eventArgs)
        {
            // Copies the delegate to a local so a handler removed between the null check and the
            // call cannot cause a null invocation.
            var h = this.ChargerColonnesDynamiquesFormatState;
            if (h != null)
            {
                h(this, eventArgs);
            }
        }
        /// <summary>
        /// Méthode pour l'application de l'état des colonnes dynamiques
        /// </summary>
        /// <param name="eventArgs"></param>
        private void OnAppliquerColonnesDynamiquesFormatState(ColonnesDynamiquesFormatStateEventArgs eventArgs)
        {
            var h = this.AppliquerColonnesDynamiquesFormatState;
            if (h != null)
            {
                h(this, eventArgs);
            }
            else
            {
                // No subscriber yet: the state is kept instead of being dropped and is exposed
                // through CacheColonnesDynamiquesFormatState.
                this._cacheColonnesDynamiquesFormatState = eventArgs.FormatState;
            }
        }

        /// <summary>
        /// Méthode pour l'application du tri par défaut sur les colonnes dynamqiues
        /// </summary>
        public void AppliquerColonnesDynamiquesSortDescriptionParDefaut()
        {
            // Only the main list's sort is checked: when Items already has a sort neither view
            // gets the default, and when it has none both views get Code ascending.
            if (this.Items.SortDescriptions.IsEmpty())
            {
                this.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
                this.ItemsTravail.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
            }
        }

        /// <summary>
        /// Méthode pour sauvegarder le filtre visuel
        /// </summary>   
        public void SauvegarderFiltre(CancelEventArgs e)
        {
            this.FiltreVisuelManagerModule.EtatFenetreId = null;
            Guid? etatfenetre = this.FiltreVisuelManagerModule.EtatFenetreId;
            if(etatfenetre != null)
            {
                e.Cancel = true;
            }
        }

        #endregion
        #region Fonctions d'action et commandes 
        #region Commandes génériques pour les deux modules
        /// <summary>
        /// Méthode pour imprimer la grille dans la liste ou la liste temporaire
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> ImprimerCommandProperty = new ViewCommandProperty<TSelf>(
            "ImprimerCommand",
            ImprimerCommandProperty_Execute);

        public ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }
        
        /// <summary>
        /// The framework passes the module as e.EntityView, so each static handler below only
        /// forwards to an instance member.
        /// </summary>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            e.EntityView.ImprimerGrilleCommande();
        }
        private void ImprimerGrilleCommande()
        {
            // Does nothing without an attached window interface; the boolean passed is true when
            // the active tab has no selected row but a current row, per
            // VerifierUtilisationItemCourant.
            if (this.ITravauxClientFournisseur != null)
            {
                if (this.VerifierItemsSelectionnes())
                {
                    // The active tab picks the grid: the main list or the temporary list.
                    if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste)
                    {
                        this.ITravauxClientFournisseur.ImprimerGrilleListeTiers(this.VerifierUtilisationItemCourant());
                    }
                    else
                    {
                        this.ITravauxClientFournisseur.ImprimerGrilleListeTiersTemporaire(this.VerifierUtilisationItemCourant());
                    }
                }
            }
        }

        /// <summary>
        /// Méthode pour copier le contenu de la grilles (lignes sélectionnées) dans le presse papier
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> ExporterPressePapierCommandProperty = new ViewCommandProperty<TSelf>(
            "ExporterPressePapierCommand",
            ExporterPressePapiersCommandProperty_Execute);

        public ViewCommand ExporterPressePapierCommand
        {
            get { return GetValue(ExporterPressePapierCommandProperty); }
        }

        private static void ExporterPressePapiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            e.EntityView.CopierSelectionGrilleDansPressePapiersCommande();
        }

        private void CopierSelectionGrilleDansPressePapiersCommande()
        {
            // Same checks as printing: no window interface or no selection or current row means
            // nothing is copied.
            if (this.ITravauxClientFournisseur != null)
            {
                if (this.VerifierItemsSelectionnes())
                {
                    if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste)
                    {
                        this.ITravauxClientFournisseur.CopierSelectionGrilleListeTiersDansPressePapiers();
                    }
                    else
                    {
                        this.ITravauxClientFournisseur.CopierSelectionGrilleListeTiersTemporaireDansPressePapiers();
                    }
                }

            }
        }

        /// <summary>
        /// Méthode pour exporter le contenu de la grille dans excel
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> ExporterExcelCommandProperty = new ViewCommandProperty<TSelf>(
            "ExporterExcelCommand",
            ExporterExcelCommandProperty_Execute,
            ExporterExcelCommandProperty_CanExecute);

        public ViewCommand ExporterExcelCommand
        {
            get { return GetValue(ExporterExcelCommandProperty); }
        }

        private static void ExporterExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<TSelf> e)
        {
            e.CanExecute = e.EntityView.ExporterContenuGrilleDansExcelCanExecuteCommande();
        }

        private bool ExporterContenuGrilleDansExcelCanExecuteCommande()
        {
            // Disabled when no window interface is attached or when the window reports that export
            // is not possible.
            return this.ITravauxClientFournisseur != null && this.ITravauxClientFournisseur.ExporterContenuGrilleDansExcelCanExecute;
        }

        private static void ExporterExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            e.EntityView.ExporterContenuGrilleDansExcelCommande();
        }

        private void ExporterContenuGrilleDansExcelCommande()
        {
            // Same three-step gate as printing; the active tab decides which grid is exported.
            if (this.ITravauxClientFournisseur != null)
            {
                if (this.VerifierItemsSelectionnes())
                {
                    if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste)
                    {
                        this.ITravauxClientFournisseur.ExporterContenuGrilleListeTiersDansExcel();
                    }
                    else
                    {
                        this.ITravauxClientFournisseur.ExporterContenuGrilleListeTiersTemporaireDansExcel();
                    }
                }
            }
        }

        /// <summary>
        /// Méthode pour imprimer ou envoyer vers les listes et la liste temporaire
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> ImprimerVersCommandProperty = new ViewCommandProperty<TSelf>(
            "ImprimerVersCommand",
             ImprimerVersCommandProperty_Execute);

        public ViewCommand ImprimerVersCommand
        {
            get { return GetValue(ImprimerVersCommandProperty); }
        }

        private static void ImprimerVersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            // The print-to dialog opens only when the active tab has a selection or a current row
            // and the temporary-list guard passes.
            if(e.EntityView.VerifierItemsSelectionnes())
            {
                e.EntityView.OuvrirImprimersVers();
            }
        }

        /// <summary>
        /// Méthodes pour ouvrir la fenêtre de saisie d'un tiers GC
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> AjouterTiersCommandProperty = new ViewCommandProperty<TSelf>(
            "AjouterTiersCommand",
            AjouterTiersCommandProperty_Execute);

        public ViewCommand AjouterTiersCommand
        {
            get { return GetValue(AjouterTiersCommandProperty); }
        }

        private static void AjouterTiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            // Opens the entry of a new tier without any selection check.
            e.EntityView.OuvrirSaisieTiers();
        }

        /// <summary>
        /// Méthodes pour ouvrir la fenêtre de modification d'un ou plusieurs tiers GC
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> ModifierTiersCommandProperty = new ViewCommandProperty<TSelf>(
            "ModifierTiersCommand",
            ModifierTiersCommandProperty_Execute);

        public ViewCommand ModifierTiersCommand
        {
            get { return GetValue(ModifierTiersCommandProperty); }
        }

        private static void ModifierTiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            if (e.EntityView.VerifierItemsSelectionnes())
            {
                // A single-tier edit runs when the active tab has exactly one selected row, or
                // none selected but a current row; otherwise the group edit runs. Since && binds
                // tighter than ||, each line is one tab's whole condition. Example: on the main
                // list tab with three rows selected, Count is 3, both alternatives fail and
                // ModifierTiersGroupe is called.
                if (e.EntityView.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste && (e.EntityView.Items.SelectedItems.Count == 1 || (e.EntityView.Items.SelectedItems.Count == 0 && e.EntityView.Items.CurrentItem != null)) ||
                    e.EntityView.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Temporaire && (e.EntityView.ItemsTravail.SelectedItems.Count == 1 || (e.EntityView.ItemsTravail.SelectedItems.Count == 0 && e.EntityView.ItemsTravail.CurrentItem != null)))
                {
                    e.EntityView.ModifierTiers();
                }
                else
                {
                    e.EntityView.ModifierTiersGroupe();
                }
            }
        }

        /// <summary>
        /// Méthode permettant d'ouvrir le module de mailing - étiquettes pour les tiers.
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> MailingEtiquettesCommandProperty = new ViewCommandProperty<TSelf>(
            "MailingEtiquettesCommand",
            MailingEtiquettesCommandProperty_Execute);

        public ViewCommand MailingEtiquettesCommand
        {
            get { return GetValue(MailingEtiquettesCommandProperty); }
        }

        private static void MailingEtiquettesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            // Opens the mailing and labels action only after the selection check passes.
            if(e.EntityView.VerifierItemsSelectionnes())
            {
                e.EntityView.OuvrirMailingEtiquettes();
            }
        }

        /// <summary>
        /// Méthode pour envoyer un mail aux tiers sélectionnés
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> EnvoyerMailCommandProperty = new ViewCommandProperty<TSelf>(
            "EnvoyerMailCommand",
            EnvoyerMailCommandProperty_Execute);

        public ViewCommand EnvoyerMailCommand
        {
            get { return GetValue(EnvoyerMailCommandProperty); }
        }

        private static void EnvoyerMailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            if (e.EntityView.VerifierItemsSelectionnes())
            {
                // Starts from the selected tiers' identifiers; the contact identifiers returned by
                // the contact service for those tiers are appended to this same list, so the mail
                // dialog receives both kinds together.
                List<Guid> listeIdContactAEnvoyerMail = e.EntityView.RecupererListeIdTiersSelectionnes();
                BusinessResult<List<Guid>> listeIdContactService = ServiceProviderHelper<IContactService>
                   .Instance
                   .ChargerIdsContactsTiersAccepteActionCommSelonListeIdsTiers(listeIdContactAEnvoyerMail);
                // If the contact lookup fails or returns no value, the mail dialog still opens
                // with the tiers identifiers alone.
                if (e.EntityView.CheckBusinessResult(listeIdContactService) && listeIdContactService.Value != null && listeIdContactAEnvoyerMail != null)
                {
                    listeIdContactAEnvoyerMail.AddRange(listeIdContactService.Value);
                }
                // The mail helper's result is only checked; its value is not used.
                BusinessResult<Message> envoiMail = EnvoiMailHelper.OuvrirEnvoiEmail(listeIdContactAEnvoyerMail);
                e.EntityView.CheckBusinessResult(envoiMail);
            }
        }

        /// <summary>
        /// Méthode permettant d'ouvrir le module GRC "Rendez-vous" pour un ou plusieurs tiers.
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> RendezVousCommandProperty = new ViewCommandProperty<TSelf>(
            "RendezVousCommand",
            RendezVousCommandProperty_Execute);

        public ViewCommand RendezVousCommand
        {
            get { return GetValue(RendezVousCommandProperty); }
        }

        /// <summary>
        /// The three GRC commands build the same container and differ only in the dialog proxy
        /// shown; the dialog result is not read.
        /// </summary>
        private static void RendezVousCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            if(e.EntityView.VerifierItemsSelectionnes())
            {
                SaisieRendezVousGRCFormProxy.Instance.ShowDialog(CreerConteneurDonneesGRC(e.EntityView), DialogHostButton.OK | DialogHostButton.Cancel);
            }
        }

        /// <summary>
        /// Méthode permettant d'ouvrir le module GRC "Autre_relation" pour un ou plusieurs tiers.
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> AutreRelationCommandProperty = new ViewCommandProperty<TSelf>(
            "AutreRelationCommand",
            AutreRelationCommandProperty_Execute);

        public ViewCommand AutreRelationCommand
        {
            get { return GetValue(AutreRelationCommandProperty); }
        }

        private static void AutreRelationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            if (e.EntityView.VerifierItemsSelectionnes())
            {
                SaisieAutreGRCFormProxy.Instance.ShowDialog(CreerConteneurDonneesGRC(e.EntityView), DialogHostButton.OK | DialogHostButton.Cancel);
            }
        }

        /// <summary>
        /// Méthode permettant d'ouvrir le module GRC "Tâches" pour un ou plusieurs tiers.
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> TacheGRCCommandProperty = new ViewCommandProperty<TSelf>(
            "TacheGRCCommand",
            TacheGRCCommandProperty_Execute);

        public ViewCommand TacheGRCCommand
        {
            get { return GetValue(TacheGRCCommandProperty); }
        }

        private static void TacheGRCCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            if (e.EntityView.VerifierItemsSelectionnes())
            {
                SaisieTacheGRCFormProxy.Instance.ShowDialog(CreerConteneurDonneesGRC(e.EntityView), DialogHostButton.OK | DialogHostButton.Cancel);
            }
        }

        private static ConteneurDonneesGRC CreerConteneurDonneesGRC(TSelf e)
        {
            ConteneurDonneesGRC conteneurDonneesGRC = new ConteneurDonneesGRC();
            // Tiers identifiers come from the concrete module's selection.
            conteneurDonneesGRC.ListeTiersId.AddRange(e.RecupererListeIdTiersSelectionnes());
           
            // Looks up the collaborator linked to the authenticated user; on failure the container
            // has no collaborator but is still returned.
            BusinessResult<Guid> utilisateurs = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);

            if (e.CheckBusinessResult(utilisateurs))
            {
                conteneurDonneesGRC.ListeCollaId.Add(utilisateurs.Value);
            }

            // The concrete type decides the tier type: a TravauxClientModule instance gives
            // Client, and any other subclass gives Fournisseur.
            if (e is TravauxClientModule)
            {
                conteneurDonneesGRC.TypeTiers = TypeTiersEnum.Client;
            }
            else
            {
                conteneurDonneesGRC.TypeTiers = TypeTiersEnum.Fournisseur;
            }

            return conteneurDonneesGRC;
        }

        /// <summary>
        /// Méthode pour appliquer les filtres visuel
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> AppliquerFiltreCommandProperty = new ViewCommandProperty<TSelf>(
            "AppliquerFiltreCommand",
            AppliquerFiltreCommandProperty_Execute);

        public ViewCommand AppliquerFiltreCommand
        {
            get { return GetValue(AppliquerFiltreCommandProperty); }
        }

        private static void AppliquerFiltreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            // Nothing happens if the filter entity fails validation in the current UI culture; on
            // success EndEdit commits pending edits before AppliquerFiltre reads the filter
            // through ObtenirFiltreEpure.
            if (e.EntityView.Filtres.Validate(CultureInfo.CurrentUICulture))
            {
                e.EntityView.Filtres.EndEdit();
                e.EntityView.AppliquerFiltre();
            }
        }

        /// <summary>
        /// Méthode pour ouvrir la fenêtre de saisie des filtres avancés tiers GC
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> OuvrirFiltreAvanceCommandProperty = new ViewCommandProperty<TSelf>(
            "OuvrirFiltreAvanceCommand",
            OuvrirFiltreAvanceCommandProperty_Execute);

        public ViewCommand OuvrirFiltreAvanceCommand
        {
            get { return GetValue(OuvrirFiltreAvanceCommandProperty); }
        }

        private static void OuvrirFiltreAvanceCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            // The right is set on a static member before the dialog opens, so it is not scoped to
            // this module.
            AdvancedFilterFunctions.RightAccessToAdvancedFiltersWithParametersFunction.RightType = RightType.Full; 
            // The dialog receives the entity's own filter lists, and the outcome is read back from
            // those same lists after OK.
            TEntityFiltreTravaux filtreTiers = e.EntityView.Entity.Filtres.TravauxClientFournisseurFiltre;

            using (AdvancedFilterForm advFilterForm = new AdvancedFilterForm(e.EntityView))
            {
                // True when the advanced filter had no elements before the dialog opened; used
                // only to decide the modified flag when the dialog ends with an empty filter.
                bool tousAscendants = true;

                if (!filtreTiers.ElementsFiltrage.IsNullOrEmpty())
                {
                    // Si des éléments d'élagages ont déjà été renseigné, on indiquera à l'utilisateur
                    // que tous les éléments ne sont pas cochés de façon à devoir les recliquer.
                    tousAscendants = false;
                }

                // Cancelling the dialog leaves ContenuFiltreAvance and ModificationFiltre
                // unchanged.
                if (advFilterForm.ShowDialog(filtreTiers.ElementsFiltrage, filtreTiers.ChampsFiltrage, true) == DialogResult.OK)
                {
                    // Uniquement si il ya des elements de filtre , on générere la chaine correspondante
                    if (!filtreTiers.ElementsFiltrage.IsNullOrEmpty())
                    {
                        // Renders the elements and their fields as readable text for
                        // ContenuFiltreAvance.
                        e.EntityView.ContenuFiltreAvance =
                            e.EntityView.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).
                            GetLiteralExpression(filtreTiers.ElementsFiltrage, filtreTiers.ChampsFiltrage);                            
                        e.EntityView.ModificationFiltre = true;
                    }
                    else
                    {
                        e.EntityView.ContenuFiltreAvance = ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.AncunFiltreAvance");
                        // Example: a filter that was empty and is still empty after OK is not
                        // flagged modified; a filter that had two elements and was cleared is
                        // flagged, so the removal counts as a change to apply.
                        if (tousAscendants)
                        {
                            e.EntityView.ModificationFiltre = false;
                        }
                        else
                        {
                            // Il faut déclencher le marquage comme sale
                            e.EntityView.ModificationFiltre = true;
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Méthode pour ajouter les éléments sélectionner de la liste dans la liste temporaire
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> AjouterAListeTemporaireCommandProperty = new ViewCommandProperty<TSelf>(
            "AjouterAListeTemporaireCommand",
            AjouterAListeTemporaireCommandProperty_Execute);

        public ViewCommand AjouterAListeTemporaireCommand
        {
            get { return GetValue(AjouterAListeTemporaireCommandProperty); }
        }

        private static void AjouterAListeTemporaireCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            // Passing true skips the temporary-list guard, so rows can be added while a temporary
            // list already exists; without it the main-list tab would warn and refuse.
            if (e.EntityView.VerifierItemsSelectionnes(true))
            {
                // Wait status brackets the work so the UI shows it is busy during the add.
                Wait.EnableWaitStatus();
                e.EntityView.AjouterAListeTemporaire();
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Méthode pour exclure les tiers sélectionnées de la liste temporaire
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> ExclureDeListeTemporaireCommandProperty = new ViewCommandProperty<TSelf>(
            "ExclureDeListeTemporaireCommand",
            ExclureDeListeTemporaireCommandProperty_Execute);

        public ViewCommand ExclureDeListeTemporaireCommand
        {
            get { return GetValue(ExclureDeListeTemporaireCommandProperty); }
        }

        private static void ExclureDeListeTemporaireCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            // Same gate as adding; true tells the subclass the removal comes from this command
            // rather than from the re-filtering done before an add.
            if (e.EntityView.VerifierItemsSelectionnes(true))
            {
                Wait.EnableWaitStatus();
                e.EntityView.ExclureElementsListeTemporaire(true);
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Méthode pour supprimer tout les tiers de la liste temporaire
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> SupprimerListeTemporaireCommandProperty = new ViewCommandProperty<TSelf>(
            "SupprimerListeTemporaireCommand",
            SupprimerListeTemporaireCommandProperty_Execute);

        public ViewCommand SupprimerListeTemporaireCommand
        {
            get { return GetValue(SupprimerListeTemporaireCommandProperty); }
        }

        private static void SupprimerListeTemporaireCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            Wait.EnableWaitStatus();
            // Clears the whole temporary list without a selection check or confirmation; the
            // entity list is emptied first and the view refreshed after, which makes
            // ItemsTravail.IsEmpty true for the visibility properties.
            e.EntityView.Entity.ItemsTravail.Clear();
            e.EntityView.ItemsTravail.Refresh();          
            Wait.DisableWaitStatus();
        }

        #endregion

        #region Commandes côté clients / fournisseurs

        /// <summary>
        /// Méthode pour ouvrir la fenetre de l'hostorique des transactions pour le tiers courant
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> OuvrirHistoriqueTiersCommandProperty = new ViewCommandProperty<TSelf>(
            "OuvrirHistoriqueTiersCommand",
            OuvrirHistoriqueTiersCommandProperty_Execute);

        public ViewCommand OuvrirHistoriqueTiersCommand
        {
            get { return GetValue(OuvrirHistoriqueTiersCommandProperty); }
        }

        private static void OuvrirHistoriqueTiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            // Consultation and document commands call the subclass directly, with no selection
            // check here.
            e.EntityView.OuvrirHistoriqueTiers();
        }

        /// <summary>
        /// Méthode pour ouvrir la fenêtre du grand livre du tiers
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> OuvrirGrandLivreCommandProperty = new ViewCommandProperty<TSelf>(
            "OuvrirGrandLivreCommand",
            OuvrirGrandLivreCommandProperty_Execute);

        public ViewCommand OuvrirGrandLivreCommand
        {
            get { return GetValue(OuvrirGrandLivreCommandProperty); }
        }

        private static void OuvrirGrandLivreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            e.EntityView.OuvrirGrandLivreTiers();
        }

        /// <summary>
        /// Méthode pour ouvrir la fenêtre de visualisation du stock
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> OuvrirVisualitationStockCommandProperty = new ViewCommandProperty<TSelf>(
            "OuvrirVisualitationStockCommand",
            OuvrirVisualitationStockCommandProperty_Execute);

        public ViewCommand OuvrirVisualitationStockCommand
        {
            get { return GetValue(OuvrirVisualitationStockCommandProperty); }
        }

        private static void OuvrirVisualitationStockCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            e.EntityView.OuvrirVisualisationStockTiers();
        }

        /// <summary>
        /// Méthode pour ouvrir la fenêtre de saisie d'une facture
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> OuvrirSaisieFactureCommandProperty = new ViewCommandProperty<TSelf>(
            "OuvrirSaisieFactureCommand",
            OuvrirSaisieFactureCommandProperty_Execute);

        public ViewCommand OuvrirSaisieFactureCommand
        {
            get { return GetValue(OuvrirSaisieFactureCommandProperty); }
        }

        private static void OuvrirSaisieFactureCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            e.EntityView.OuvrirFactureTiers();
        }

        /// <summary>
        /// Méthode pour ouvrir la fenêtre de saisie d'une livraison.
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> OuvrirSaisieLivraisonCommandProperty = new ViewCommandProperty<TSelf>(
            "OuvrirSaisieLivraisonCommand",
            OuvrirSaisieLivraisonCommandProperty_Execute);

        public ViewCommand OuvrirSaisieLivraisonCommand
        {
            get { return GetValue(OuvrirSaisieLivraisonCommandProperty); }
        }

        private static void OuvrirSaisieLivraisonCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            e.EntityView.OuvrirLivraisonTiers();
        }

        /// <summary>
        /// Méthode pour ouvrir la fenêtre de saisie d'une commande
        /// </summary>
        public static readonly ViewCommandProperty<TSelf> OuvrirSaisieCommandeCommandProperty = new ViewCommandProperty<TSelf>(
            "OuvrirSaisieCommandeCommand",
            OuvrirSaisieCommandeCommandProperty_Execute);

        public ViewCommand OuvrirSaisieCommandeCommand
        {
            get { return GetValue(OuvrirSaisieCommandeCommandProperty); }
        }

        private static void OuvrirSaisieCommandeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TSelf> e)
        {
            e.EntityView.OuvrirCommandeTiers();
        }
        #endregion
        #endregion
        #region Implementation >> Modification flag
        #region Format state methods

        protected void AfficherRapportMigration(List<FiltreInterop> listeFiltreNonMigres, string codeTypeFiltre)
        {
            // Writes a report file into the program directory, named from the current dossier
            // code, for example FiltreTrvCliFou_X.csv for code X; the writer is closed before the
            // dialog action is stored.
            using (CSVDataWriter writer = new CSVDataWriter(Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, string.Format(CultureInfo.InvariantCulture, "FiltreTrvCliFou_{0}.csv", InfosDossierUIContext.DefaultContext.CodeDossier)), CultureInfo.CurrentCulture))
            {
                // Semicolon-separated with every text field quoted, so a code or label containing
                // a semicolon stays in one field.
                writer.FieldSeparator = ';';
                writer.TextFieldDelimitor = '"';
                writer.TextFieldDelimitorCondition = TextFieldDelimitorWritingCondition.Always;

                foreach (FiltreInterop filtre in listeFiltreNonMigres)
                {
                    // A filter without query text gets the resource error text; this writes back
                    // into the caller's objects, so the later dialog shows the same text as the
                    // file.
                    if (filtre.FiltreQuid == null)
                        filtre.FiltreQuid = ApplicationResources.Instance.GetString("GestionCom.Tiers.RapportErreurMigrationFiltreInteropForm.FiltreErreur");
                    writer.Write(codeTypeFiltre, filtre.Code, filtre.Libelle, filtre.FiltreQuid);
                }
            }

            // The dialog is not shown here: the action is stored and runs only when a caller
            // invokes AfficherRapportMigrationAction.
            AfficherRapportMigrationAction = new Action(() => RapportErreurMigrationFiltreInteropFormProxy.Instance.ShowDialog(listeFiltreNonMigres, DialogHostButton.OK));
        }  
        public Action AfficherRapportMigrationAction { get; private set; }

        public MainFormatState CreerFormatState(string texteListeColonne)
        {
            // Throws when the text is null.
            Requires.NotNull(texteListeColonne, "texteListeColonne");

            Dictionary<string, string> dicMigrationColonnes = ClientFournisseurListeUIRules.DonnerCorrespondanceColonneDelphi();

            // Each ';' segment must contain '=': the part before it is taken as an old column key,
            // unknown keys are dropped, known ones are mapped to new names and duplicates removed.
            // Example: "A=1;B=2;C=3" where A and C both map to X and B is unknown gives X once. A
            // segment with no '=' makes IndexOf return -1 and Substring throws
            // ArgumentOutOfRangeException; an empty string fails the same way.
            return this.CreerFormatState(texteListeColonne.Split(';').Select(key => key.Substring(0, key.IndexOf('='))).Where(key => dicMigrationColonnes.ContainsKey(key)).Select(key => dicMigrationColonnes[key]).Distinct());
        }

        private MainFormatState CreerFormatState(IEnumerable<string> listeColonne)
        {
            // Columns are numbered in input order from 0, so the first mapped column gets Order 0,
            // the next 1, and so on.
            int order = 0;
            List<ExtendedDataGridColumnFormatState> listeColonneFormatState = new List<ExtendedDataGridColumnFormatState>();

            foreach (string nomColonne in listeColonne)
            {
                // Width comes from the column's description in InfosColonnesChampsGCLookup,
                // falling back to 70; a mapped name missing from that dictionary throws
                // KeyNotFoundException, and the dictionary is null before OnInitialized.
                listeColonneFormatState.Add(new ExtendedDataGridColumnFormatState { Name = nomColonne, IsVisible = true, Order = order++,
                    Width = InfosColonnesChampsGCLookup[nomColonne].Item3.GetWidthValueOrDefault(70)
                });
            }

            // Produces a single grid state, named xExtendedDataGrid, in which every listed column
            // is visible.
            return new Lanlavik.Data.FormatState.MainFormatState
            {
                FormatStates = new List<FormatStateElementBase>
                        {
                            new ExtendedDataGridFormatState
                            {
                                Name = "xExtendedDataGrid",
                                ColumnFormatStates = listeColonneFormatState
                            }
                        }
            };
        }

        #endregion

        /// <summary>
        /// Cette méthode devra être valider par le module parent pour que l'avertissement de modification de filtre fonctionne. 
        /// </summary>
        private void FiltreVisuelManager_RenseignerDictionnaireSaisies(object sender, EtatFenetreEventArgs e)
        {
            // When validation fails nothing is added, so the saved window state carries no filter.
            if (this.Validate(CultureInfo.CurrentUICulture))
            {
                // Si l'objet est en cours de saisie => EndEdit
                if (this.IsEditing)
                {
                    // Commits pending edits so the serialized filter includes them, then flags the
                    // filter as modified because those edits have not been applied to the list.
                    this.EndEdit();

                    // Force l'etat de l'entité modifiée
                    this.ModificationFiltre = true;
                }

                // false keeps ElementsFiltrage but empties ChampsFiltrage and never prompts for
                // parameters left to define, so saving never opens a dialog.
                TEntityFiltreTravaux filtreEpure = this.ObtenirFiltreEpure(false);

                // Stored as text under the key that FiltreVisuelManager_ApresChargementFiltre
                // reads back with a DataContractSerializer for TEntityFiltreTravaux, so both sides
                // must use the same data contract.
                e.DictionnaireSaisie.Add(CommonCst.EtatFenetreZoneDeSaisieFiltreKey,
                    EtatFenetreHelper.Serialiser<TEntityFiltreTravaux>(filtreEpure));
            }
        }

        private void FiltreVisuelManager_ApresChargementFiltre(object sender, EtatFenetreEventArgs e)
        {
            this.Manager.CancelExecutedDefault(this);

            // No saved filter under the key: nothing is restored, but _estDejaEntreEnSaisie still
            // becomes true at the end.
            if (e.DictionnaireSaisie.ContainsKey(CommonCst.EtatFenetreZoneDeSaisieFiltreKey))
            {
                DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(TEntityFiltreTravaux));
                TEntityFiltreTravaux filtre = null;

                using (MemoryStream stream = new MemoryStream(4 * 1024))
                {
                    // The stored string is written as UTF-8 into the memory stream; leaveOpen true
                    // keeps the stream usable after the writer is disposed, which flushes it, and
                    // Position is reset to 0 before the serializer reads.
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8, 4 * 1024, true))
                    {
                        writer.Write(e.DictionnaireSaisie[CommonCst.EtatFenetreZoneDeSaisieFiltreKey]);
                    }

                    // Revient au début du fichier
                    stream.Position = 0;

                    // Désérialisation
                    filtre = (TEntityFiltreTravaux)dataContractSerializer.ReadObject(stream);
                }

                // A deserialized null leaves the current filter untouched.
                if (filtre != null)
                {
                    // Pré-chargement des contact et paramgen
                    var retourMoyenContact = InstanceFor<MoyenContactUIService>(MoyenContactUIService.DefaultDescription).DonnerListeVisible();

                    if (this.CheckBusinessResult(retourMoyenContact))
                    {
                        // The parameter service is called only when the contact-means call passed
                        // its check.
                        var retourParamGen = InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
                        // After Merge, the second CheckBusinessResult on retourMoyenContact also
                        // covers the parameter call.
                        retourMoyenContact.Merge(retourParamGen);
                        // An empty list of visible contact means stops the restore too, as does a
                        // null parameter value.
                        if (this.CheckBusinessResult(retourMoyenContact) && !retourMoyenContact.Value.IsNullOrEmpty() && retourParamGen.Value != null)
                        {
                            // Chargement du filtre fenetre
                            Entity.Filtres = this.InitialiserFiltreUI(filtre, retourMoyenContact.Value, retourParamGen.Value);                            
                            // Cleared first so the restored filter is not shown as pending; on the
                            // first load it is set again just below.
                            this.ModificationFiltre = false;         
                            this.Filtres.Refresh();
                            // Example: when the window opens with a saved filter,
                            // _estDejaEntreEnSaisie is false, so the list is not loaded and the
                            // filter is only flagged as modified; choosing another saved filter
                            // later reloads the list at once.
                            if (_estDejaEntreEnSaisie)
                            {
                                // Chargement de la liste
                                this.AppliquerFiltre();
                            }
                            else
                            {
                                this.ModificationFiltre = true;
                            }
                            // Set last so the restored filter does not count as an edit, even
                            // though ModificationFiltre may have changed just above.
                            FiltreVisuelManagerModule.EstEditeFiltre = false;
                        }
                    }
                }
            }
            // Set whatever the outcome, so only the very first load is treated as the opening one.
            _estDejaEntreEnSaisie = true;
        }

        private void FiltreVisuelManagerModule_ApresEffacementFiltre(object sender, EtatFenetreEventArgs e)
        {
            // Pending edits on filter and list are cancelled first so they are not committed by
            // the EndEdit below.
            this.Filtres.CancelEdit();
            this.Items.CancelEdit();
            // Mise à jour des filtres
            this.Entity.Filtres = this.DonnerFiltreInitial();
            // The advanced-filter text is recomputed from the new default filter, then the result
            // grid is emptied.
            this.MettreAJourContenuFiltreAvance(this.Entity.Filtres);
            // Vide liste
            this.Entity.Items.Clear();
            this.Filtres.Refresh();
            Items.Refresh();
            // Met à jour l'UI
            this.EndEdit();
            // EndEdit closes the module's own edit and RaisePropertiesChanged notifies the
            // dependent properties, such as the visibilities.
            this.RaisePropertiesChanged();
        }


        private void EtatFenetreManager_LoadDefaultFormatState(object sender, EventArgs e)
        {
            // Default layout: the visible columns come from the shared client/supplier list rules,
            // not from the subclass.
            ColonnesDynamiquesManager.InitialiserColonnesVisibles(ClientFournisseurListeUIRules.DonnerListeColonnesVisibles());
        }

        private void EtatFenetreManager_LoadDefaultFilterValues(object sender, EventArgs e)
        {
            // Same reset of the filter as clearing, but the item list is kept and the module
            // counts as already entered, so later saved filters reload the list immediately.
            this.Entity.Filtres = this.DonnerFiltreInitial();
            this.Filtres.Refresh();
            this.RaisePropertiesChanged();
            this.MettreAJourContenuFiltreAvance(this.Entity.Filtres);
            _estDejaEntreEnSaisie = true;
        }

        private void EtatFenetreManager_LoadFormatState(object sender, EtatFenetreFormatStateEventArgs e)
        {
            ExtendedDataGridFormatState formatState = null;
            // Takes the first ExtendedDataGridFormatState among the loaded states; other state
            // kinds are ignored, and with none nothing changes.
            foreach (var fs in e.FormatState.FormatStates)
            {
                formatState = fs as ExtendedDataGridFormatState;
                if (formatState != null)
                    break;
            }

            if (formatState != null)
            {
                // The dynamic columns are applied to the manager first, then the view receives or
                // caches the grid state, and the default Code sort is added only if the main list
                // has no sort yet.
                ColonnesDynamiquesManager.ApplyDynamicColumnDescription(formatState);
                OnAppliquerColonnesDynamiquesFormatState(new ColonnesDynamiquesFormatStateEventArgs() { FormatState = formatState });
                AppliquerColonnesDynamiquesSortDescriptionParDefaut();
            }
        }

        private void EtatFenetreManager_SaveFormatState(object sender, EtatFenetreFormatStateEventArgs e)
        {
            // The args start without a state; a subscriber must fill FormatState, otherwise the
            // saved window state has no grid layout.
            ColonnesDynamiquesFormatStateEventArgs colonneFormatState = new ColonnesDynamiquesFormatStateEventArgs();
            OnChargerColonnesDynamiquesFormatState(colonneFormatState);
            if (colonneFormatState.FormatState != null)
            {
                e.FormatState.FormatStates.Add(colonneFormatState.FormatState);
            }
        }
        #endregion
        #region Méthodes génériques
        private void Init()
        {
            // Initialiser le FiltreVisuelManager.
            if (this._filtreVisuelManagerModule == null)
            {
                // First call creates the manager and subscribes every handler; later calls only
                // reset the cached manager, so handlers are never subscribed twice.
                this._filtreVisuelManagerModule = InstanceFor<EtatFenetreManagerModule>(EtatFenetreManagerModule.Description);
                // The owner module, when present, is the host the window state is registered on;
                // otherwise this module is.
                if (ModuleOwner != null)
                {
                    FiltreVisuelManagerModule.InitialiserModule(ModuleOwner, Fenetre, EtatFenetreModeSauvegarde.FenetreCourante, EtatFenetreContenuSauvegarde.SaisieFiltre, EtatFenetreCritere.None);
                }
                else
                {
                    FiltreVisuelManagerModule.InitialiserModule(this, Fenetre, EtatFenetreModeSauvegarde.FenetreCourante, EtatFenetreContenuSauvegarde.SaisieFiltre, EtatFenetreCritere.None);
                }
                // Layout events come from the inner EtatFenetreManager, filter events from the
                // module wrapper itself.
                FiltreVisuelManagerModule.EtatFenetreManager.SaveFormatState += new EventHandler<EtatFenetreFormatStateEventArgs>(EtatFenetreManager_SaveFormatState);
                FiltreVisuelManagerModule.EtatFenetreManager.LoadFormatState += new EventHandler<EtatFenetreFormatStateEventArgs>(EtatFenetreManager_LoadFormatState);
                FiltreVisuelManagerModule.EtatFenetreManager.LoadDefaultFormatState += new EventHandler(EtatFenetreManager_LoadDefaultFormatState);
                FiltreVisuelManagerModule.EtatFenetreManager.LoadDefaultFilterValues += new EventHandler(EtatFenetreManager_LoadDefaultFilterValues);
                FiltreVisuelManagerModule.RenseignerDictionnaireSaisies += new EventHandler<EtatFenetreEventArgs>(FiltreVisuelManager_RenseignerDictionnaireSaisies);
                FiltreVisuelManagerModule.ApresChargementFiltre += new EventHandler<EtatFenetreEventArgs>(FiltreVisuelManager_ApresChargementFiltre);
                FiltreVisuelManagerModule.ApresEffacementFiltre += FiltreVisuelManagerModule_ApresEffacementFiltre;
            }
            else
            {
                this._filtreVisuelManagerModule.ReinitialiserManagerModuleEnCache();
            }
        }

        /// <summary>
        /// Initialise l'UIModule parent du module avec l'UIModuleOption si elle est typé TravauxModuleOption.
        /// </summary>
        /// <param name="module">UIModuleOption créé pour le module</param>
        private void InitializeModuleOwner(MIBEVIOModule module)
        {
            _moduleOwner = module;
        }
        
        /// <summary>
        /// Méthode qui renvoi la liste des champs pouvant être filtré
        /// </summary>
        /// <returns>Liste des champs pouvant être filtrés</returns>
        protected virtual List<FilterField> DonnerListeChampsFiltrage()
        {
            // Returns a new list each call: the filter fields declared by the column dictionary,
            // then the combined name-and-contacts field appended last.
            List<FilterField> listFilterFields = ListeChampsFiltrage.ToList();

            listFilterFields.Add(ClientFournisseurListeUIRules.DonnerChampFiltrageNomEtContacts());            

            return listFilterFields;
        }

        /// <summary>
        /// Mise à jour de l'UI pour le filtre avancé
        /// </summary>
        protected void MettreAJourContenuFiltreAvance(TEntityFiltreTravauxUI filtresUI)
        {
            // Throws on null; with a null or empty ElementsFiltrage the text falls back to the
            // no-advanced-filter resource.
            Requires.NotNull(filtresUI, "filtresUI");

            if (!filtresUI.TravauxClientFournisseurFiltre.ElementsFiltrage.IsNullOrEmpty())
            {
                this.ContenuFiltreAvance = this.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(filtresUI.TravauxClientFournisseurFiltre.ElementsFiltrage, filtresUI.TravauxClientFournisseurFiltre.ChampsFiltrage);
            }
            else
            {
                this.ContenuFiltreAvance = ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.AncunFiltreAvance");
            }            
        }
        #endregion
        #region Constructeur
        /// <summary>
        /// Constructeur sur la classe de base des travaux des modules sur les tiers clients et fournisseurs
        /// </summary>
        /// <param name="options">Options du module.</param>
        protected TravauxClientFournisseurModule(params UIModuleOption[] options)
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Abonnement des évènements.
            this.ColonnesDynamiquesManager.RequestedColumns.CollectionChanged += new NotifyCollectionChangedEventHandler(RequestedColumns_CollectionChanged);

            // Abonnement des PropertyChanged
            ModificationFiltreProperty.Changed += this.ModificationFiltreProperty_Changed;

            // Options are matched by name with ordinal comparison, and only the first match is
            // used.
            UIModuleOption option = options.FirstOrDefault(x => string.Equals(x.Name, "TravauxModuleOptions", StringComparison.Ordinal));
            if (option != null)
            {
                // The option named TravauxModuleOptions must be a TravauxModuleOption; otherwise
                // the as cast yields null and reading OwnerModule throws.
                this.InitializeModuleOwner((option as TravauxModuleOption).OwnerModule);
            }
        }        
        #endregion  
        #region Méthodes - protected
        /// <summary>
        /// Méthodes pour charger les éléments du filtre en fonction des colonnes sélectionnés manuellement par l'utilisateur
        /// </summary>
        private void AppliquerFiltre()
        {
            // Forces a service query in LoadEntities even when a list is already cached.
            _chargerListeClientFournisseur = true;
            InfosAChargerClientFournisseurListeEnum infosAChargerSelonRequestedColumns = InfosAChargerClientFournisseurListeEnum.Aucun;

            // The flags of every described dynamic column are ORed so one service call loads data
            // for all of them. Example with bit flags: columns needing 0b01 and 0b10 give 0b11.
            foreach (DynamicColumnDescription colonne in ColonnesDynamiquesManager.DynamicColumnDescriptions)
            {
                // Si aucune colonne dynamiques on fait rien
                if(!colonne.Name.IsNullOrEmpty())
                {
                    // A name missing from InfosColonnesChampsGCLookup throws KeyNotFoundException;
                    // entries without a name are skipped.
                    infosAChargerSelonRequestedColumns |= InfosColonnesChampsGCLookup[colonne.Name].Item1;
                }                
            }  

           // Kept for LoadEntities, which passes it to ChargerListe and copies it to
           // _infosChargees on success.
           this._infosACharger = infosAChargerSelonRequestedColumns;

            this.LoadItems();
        }

        /// <summary>
        /// Méthode pour charger la liste client/fournitsseur et l'affichage des éléments (côté UI) 
        /// </summary>
        private void LoadItems()
        {
            // Affichage l'état du traitement dans la barre d'état.
            Wait wait = new Wait();
            string messageTraitement = ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.TraitementEnCours");
            // Four progress steps, one per ProgressOne call below; Stop in finally closes the wait
            // display even if loading throws.
            wait.Start(default(WaitDialogMode), default(WaitOptions), 4, messageTraitement, messageTraitement);
            try
            {
                // Récupération de la liste des travaux
                this.Entity.Items.Clear();

                wait.ProgressOne();
                // Affectations à la liste
                this.Entity.Items.AddRange(this.LoadEntities());

                wait.ProgressOne();

                this.Items.Refresh();

                wait.ProgressOne();

                // Results always show on the main list tab; switching from the temporary tab goes
                // through the OngletSelectionne setter, which opens the filter panel again.
                if (this.OngletSelectionne != OngletSelectionneTravauxTiersEnum.Liste)
                {
                    this.OngletSelectionne = OngletSelectionneTravauxTiersEnum.Liste;
                }
                
                // All loaded rows start selected with the first one current, so commands act on
                // the whole result unless the user narrows the selection.
                this.Items.MoveCurrentToFirst();
                this.Items.SelectAll();

                wait.ProgressOne();
            }
            finally
            {
                wait.Stop();
            }
        }  

        /// <summary>
        /// Méthode pour charger les éléments dynamiques selon les éléments de filtres (pour l'UIservice) 
        /// </summary>
        protected IEnumerable<TEntityListeTravaux> LoadEntities()
        {
            Wait.ShowWaitStatus();            
            
            // Without the reload flag the cached list from the last successful load is returned,
            // or an empty list if there is none.
            if(_chargerListeClientFournisseur)
            {
                // Récupération des caratéristiques des filtres
                TEntityFiltreTravaux filtre = this.ObtenirFiltreEpure(true);         
                
                // The user cancelled the parameter prompt: the filter stays flagged as modified
                // and an empty list is returned, leaving the cache untouched.
                if (_filtreAnnuler)
                {
                    this.ModificationFiltre = true;

                    return new List<TEntityListeTravaux>();
                }
                else
                {
                    BusinessResult<List<TEntityListeTravaux>> retour = this.ChargerListe(this._infosACharger, filtre);

                    // Only a successful, non-null result replaces the cache, records the loaded
                    // flags and closes the filter panel; on failure the previous cache is returned
                    // below.
                    if(this.CheckBusinessResult(retour) && retour.Value != null)
                    {
                        this._infosChargees = this._infosACharger;
                        this._listeClientFournisseur = retour.Value;
                        this.FermerPartieFiltre();
                    }
                }                     
            }
            
            // Reached after a successful or a failed service call, so a failed load also clears
            // the modified flag.
            this.ModificationFiltre = false;

            return this._listeClientFournisseur ?? new List<TEntityListeTravaux>();
        }

        /// <summary>
        /// Méthode permettant d'obtenir le filtre sans attribut inutile pour la requête
        /// Autrement dit tout les attributs inutiles pour charger la liste client/fournisseur
        /// </summary>
        /// <returns></returns>
        protected TEntityFiltreTravaux ObtenirFiltreEpure(bool conserverFiltresAvances)
        {
            // Reset on each call; it is set only when the parameter prompt is cancelled.
            _filtreAnnuler = false;

            // Cloner la liste des éléments de filtres
            var listeElementsFiltrageCopy = CloneableManager.DeepCopy(this.Entity.Filtres.TravauxClientFournisseurFiltre.ElementsFiltrage);
            // Deep copies keep the parameter prompt and the changes below away from the entity's
            // own filter lists and from the UI filter.
            var listChampsFiltragesTiersCopy = CloneableManager.DeepCopy(this.Entity.Filtres.TravauxClientFournisseurFiltre.ChampsFiltrage);

           //Recupération du filtre fenêtre
            var filtreTiers = CloneableManager.DeepCopy(this.Filtres.UpdatingEntity.TravauxClientFournisseurFiltre);
            
            IList<FilterElement> listFilterItemForTiersResultatConditionConstante = null;
            if (conserverFiltresAvances)
            {
                // Vérif de saisie des * d'un filtres
                bool estFiltreAvance = false;
                // Any element whose group holds a filter marked ToBeDefined needs values from the
                // user before the query.
                foreach (var element in listeElementsFiltrageCopy)
                {
                    if (element.Group.Filters.FirstOrDefault(p => p.Filter != null && p.Filter.ToBeDefined) != null)
                    {
                        estFiltreAvance = true;
                        break;
                    }
                }

                string messageEcran = ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.DefinirValeurPourParametre");
                // TryCompleteFilter asks for those values with the resource message; when it
                // returns false the copy is returned as it is and _filtreAnnuler tells
                // LoadEntities to stop.
                if (estFiltreAvance && !AdvancedFilterParametersHelper.TryCompleteFilter(listeElementsFiltrageCopy, messageEcran, listChampsFiltragesTiersCopy, ref listFilterItemForTiersResultatConditionConstante))
                {
                    _filtreAnnuler = true;

                    return filtreTiers;
                }
            }           

            //Mise à jour du filtre avec les éléments supplémentaires du filtre avancé
            AjouterValeursListeProduits(filtreTiers);
            // The field list is always cleared and refilled from the copy only when advanced
            // filters are kept, so a saved filter carries no field definitions; ElementsFiltrage
            // is replaced by the copy in both cases, including any values filled in by the prompt.
            filtreTiers.ChampsFiltrage.Clear();

            if(conserverFiltresAvances)
            {
                filtreTiers.ChampsFiltrage.AddRange(listChampsFiltragesTiersCopy);
            }
            
            filtreTiers.ElementsFiltrage.Clear();
            filtreTiers.ElementsFiltrage.AddRange(listeElementsFiltrageCopy);

            // Zone libres
            AjouterValeursZonesLibresAEntiteFiltrage(this.Filtres.UpdatingEntity.ListeValeursLibresTravauxTiers, filtreTiers);

            // Nettoyage du filtre
            this.NettoyerFiltre(filtreTiers);

            // Free-zone values and the subclass clean-up are applied only on this path; the
            // cancelled path above returns before them.
            return filtreTiers;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du filtre visuel suite aux modifications des propriétés de filtre que l'utilisateur peut saisir
        /// </summary>
        private void ModificationFiltreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravauxRacine<TEntityListeTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>, TSelf, bool> e)
        {
            // Only a change to true marks the window filter as edited; resetting to false leaves
            // EstEditeFiltre as it was.
            if (e.CurrentValue)
            {
                this.FiltreVisuelManagerModule.EstEditeFiltre = true;
            }
        }

        #endregion
        #region Accesseurs/Mutateurs - ISaisieAvecFiltreSurColonnesDynamiquesModule
        /// <summary>
        /// Gestionnaire de colonnes dynamiques.
        /// </summary>
        private Lookup.ColonnesDynamiquesLookupsClientFournisseurListe _colonnesDynamiquesManager;
        /// <summary>
        /// Gestionnaire de colonnes dynamiques.
        /// </summary>
        public Lookup.ColonnesDynamiquesLookupsClientFournisseurListe ColonnesDynamiquesManager
        {
            get
            {
                return _colonnesDynamiquesManager;
            }
        }
        #endregion
        #region Accesseurs/Mutateurs - Partie filtres visuel
        public bool FiltreOuvert {
            get
            {
                return GetValue(filtreOuvertProperty);
            }
            // Opening the panel on the temporary tab switches to the main list; that setter calls
            // OuvrirPartieFiltre again, which then stops here because the tab is already Liste.
            set 
            {
                SetValue(filtreOuvertProperty, value);
                if (value && this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Temporaire)
                {
                    this.OngletSelectionne = OngletSelectionneTravauxTiersEnum.Liste;
                }
            } 
        }

        /// <summary>
        /// Created per instance rather than as a static field like the other registered properties.
        /// </summary>
        private readonly ViewValueProperty<TSelf, bool> filtreOuvertProperty = new ViewValueProperty<TSelf, bool>("FiltreOuvert");


        /// <summary>
        /// Méthode pour fermer la partie filtre visuel
        /// </summary>
        public void FermerPartieFiltre()
        {
            this.FiltreOuvert = false;
        }

        /// <summary>
        /// Méthode pour ouvrir la partie filtre visuel
        /// </summary>
        public void OuvrirPartieFiltre()
        {
            this.FiltreOuvert = true;
        } 
        #endregion

        #region Accesseurs/Mutateurs - Partie globale

        #region  Modification flag
        /// <summary>
        /// The default value is the no-advanced-filter resource text, read once when this static
        /// field is initialized.
        /// </summary>
        public static readonly ViewValueProperty<TSelf, string> ContenuFiltreAvanceProperty
           = new ViewValueProperty<TSelf, string>(
           "ContenuFiltreAvance"
           , ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.AncunFiltreAvance")
           );
        /// <summary>
        /// Recupère le contenu du filtre avancé
        /// </summary>
        public string ContenuFiltreAvance
        {
            get
            {
                return GetValue(ContenuFiltreAvanceProperty);
            }
            set
            {
                SetValue(ContenuFiltreAvanceProperty, value);
            }
        } 

        /// <summary>
        /// Permet de savoir si le An affichage, lofrsqu'un filtre est modifié
        /// </summary>
        public static readonly ViewValueProperty<TSelf, bool> ModificationFiltreProperty =
            new ViewValueProperty<TSelf, bool>("ModificationFiltre");

        /// <summary>
        /// Booleen pour afficher l'information le filtre avancé est modifier mais pas appliquer
        /// </summary>
        public bool ModificationFiltre
        {
            get
            {
                return GetValue(ModificationFiltreProperty);
            }
            set
            {
                SetValue(ModificationFiltreProperty, value);
            }
        }
        #endregion  

        public System.Windows.Visibility VisibiliteGRC
        {
            get
            {
                // Visible only when the dossier context reports the GRC module as active.
                if (InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }
        #region Accesseurs/Mutateurs - Modification flag - UI

        /// <summary>
        /// Indique si l'onglet de la liste temporaire est sélectionné ou non
        /// </summary>
        public OngletSelectionneTravauxTiersEnum OngletSelectionne
        {
            get { return this.GetValue(ongletSelectionneProperty); }
            // Each assignment also sets the panel: the temporary tab closes the filter panel and
            // any other value opens it, even when the tab does not change.
            set
            {
                this.SetValue(ongletSelectionneProperty, value);
                if (value == OngletSelectionneTravauxTiersEnum.Temporaire)
                {
                    this.FermerPartieFiltre();
                }
                else
                {
                    this.OuvrirPartieFiltre();
                }
            }
        }
        private readonly ViewValueProperty<TSelf, OngletSelectionneTravauxTiersEnum> ongletSelectionneProperty =
           new ViewValueProperty<TSelf, OngletSelectionneTravauxTiersEnum>("OngletSelectionne");

        #region Accesseurs/Mutateurs - Modification flag - Partie filtres visuel - Service

        /// <summary>
        /// Example: with Items holding five rows and ItemsTravail empty the button is visible; once
        /// a temporary list exists or Items is empty it is collapsed.
        /// </summary>
        [DependOn("ItemsTravail.IsEmpty")]
        [DependOn("Items.IsEmpty")]
        public System.Windows.Visibility VisibiliteBoutonCreerListeTemporaire
        {
            get
            {
                if (!this.ItemsTravail.IsEmpty || this.Items.IsEmpty)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }

        [DependOn("ItemsTravail.IsEmpty")]
        public System.Windows.Visibility VisibiliteBoutonSupprimerListeTemporaire
        {
            get
            {
                // Shown only while the temporary list has rows.
                if (!this.ItemsTravail.IsEmpty)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The resource is formatted with the row count, so the tab title follows each change of
        /// ItemsTravail.Count.
        /// </summary>
        [DependOn("ItemsTravail.Count")]
        public string TitreOngletListeTemporaire
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.TitreListeTemporaire", this.ItemsTravail.Count);
            }
        }

        [DependOn("ItemsTravail.IsEmpty")]
        public System.Windows.Visibility VisibiliteOngletListeTemporaire
        {
            get
            {
                // The temporary tab is hidden while the temporary list is empty.
                if (this.ItemsTravail.IsEmpty)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }
        #endregion
        #region Accesseurs/Mutateurs - Modification flag - Partie filtres visuel - Client/Fournisseur

        /// <summary>
        /// Pour l'affichage des boutons pour l'ajout/exclusion de liste temporaire
        /// </summary>
        [DependOn("OngletSelectionne")]
        [DependOn("ItemsTravail.IsEmpty")]
        public System.Windows.Visibility VisibiliteBoutonsAjoutExclusionListeTemporaire
        {
            get
            {
                // Add and exclude buttons show only on the main list tab and only while a
                // temporary list exists.
                if (this.ItemsTravail.IsEmpty || this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Temporaire)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Pour l'affichage du compteur de liste
        /// </summary>
        [DependOn("OngletSelectionne")]
        public System.Windows.Visibility VisibiliteCompteurTiersListe
        {
            get
            {
                if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Temporaire)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Pour l'affichage du compteur de liste temporaire
        /// </summary>
        [DependOn("OngletSelectionne")]
        public System.Windows.Visibility VisibiliteCompteurTiersListeTemporaire
        {
            get
            {
                if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Pour afficher le filtre avancé pour GRC
        /// </summary>
        public System.Windows.Visibility VisibiliteGRCAvancee
        {
            get
            {
                // Same flag as VisibiliteGRC, converted by BoolToVisibility.
                return this.BoolToVisibility(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleGRCActif);
            }
        }

        /// <summary>
        /// Mirrors the main list counter: visible except on the temporary tab.
        /// </summary>
        [DependOn("VisibiliteCompteurTiersListeTemporaire")]
        public System.Windows.Visibility VisibiliteFicheInfo
        {
            get
            {
                return this.VisibiliteCompteurTiersListe;
            }
        }
        #endregion
        #region Accesseurs/Mutateurs - Modification flag - Partie liste - Client/Fournisseur

        /// <summary>
        /// Droits dynamiques sur le menu contextuel de la liste
        /// </summary>
        [DependOn("OngletSelectionne")]
        public RightType ActionsContextMenuListeTemporaireRightType 
        {
            get{
                // Full rights on the main list, Update on the temporary tab, so the context menu
                // gets a narrower right there.
                if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste)
                {
                    return RightType.Full;
                }
                else
                {
                    return RightType.Update;
                }
            }
        }
        #endregion
        #region Accesseurs/Mutateurs - Modification flag - Partie groupe

        [DependOn("Filtres.IsEditing")]
        [DependOn("ModificationFiltre")]
        public Lanlavik.Windows.Controls.DataInformationBlockDisplayMode InformationFiltre
        {
            get
            {
                // Reading this property while the filter is being edited or flagged modified also
                // sets the reload flag, so the next LoadEntities queries the service instead of
                // reusing the cached list.
                if (this.Filtres.IsEditing || ModificationFiltre)
                {
                    _chargerListeClientFournisseur = true;
                    return Lanlavik.Windows.Controls.DataInformationBlockDisplayMode.Warning;
                }
                return Lanlavik.Windows.Controls.DataInformationBlockDisplayMode.Normal;
            }
        }
        #endregion
        
        /// <summary>
        /// Informations associées aux colonnes dynamiques répertoriées manuellement
        /// </summary>
        protected Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> InfosColonnesChampsGCLookup { get; private set; }
        /// <summary>
        /// Liste des Champs de filtrages
        /// </summary>
        protected IEnumerable<FilterField> ListeChampsFiltrage
        {
            get
            {
               // Evaluated each time it is enumerated; columns without a FilterField are skipped,
               // and it throws while the dictionary is null before OnInitialized.
               return InfosColonnesChampsGCLookup.Select(x => x.Value.Item2).Where(x => x != null);
            }
        }

        /// <summary>
        /// Visibilité du groupe de consultation
        /// </summary>
        public System.Windows.Visibility VibiliteGroupeConsultation
        {
            get
            {
                return this.DonnerVibiliteGroupeConsultation();
            }
        }

        /// <summary>
        /// Visibilité de l'accès au grand livre
        /// </summary>
        public System.Windows.Visibility VisibiliteGrandLivre
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Visibilité de l'accès à la visualisation du stock
        /// </summary>
        public System.Windows.Visibility VisibiliteVisualisationStock
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Visibilité du groupe des documents
        /// </summary>
        public System.Windows.Visibility VisibiliteGroupeDocument
        {
            get
            {
                return this.DonnerVibiliteGroupeDocument();
            }
        }

        
        /// <summary>
        /// Booléen pour savoir si on est en train de filtrer côté UI (standard) ou service (avec recharge de liste)
        /// </summary>
        private bool _chargerListeClientFournisseur = false;

        /// <summary>
        /// Informations déjà chargés pour la liste
        /// </summary>
        private InfosAChargerClientFournisseurListeEnum _infosChargees = InfosAChargerClientFournisseurListeEnum.Aucun;

        /// <summary>
        /// Informations à charger pour la liste
        /// </summary>
        private InfosAChargerClientFournisseurListeEnum _infosACharger = InfosAChargerClientFournisseurListeEnum.Aucun;

        /// <summary>
        /// Liste des clients / fournisseurs renvoyé par le UIService
        /// </summary>
        private IList<TEntityListeTravaux> _listeClientFournisseur = null;
        #endregion
        #endregion
        #region Adapter - Gestion colonnes dynamiques
        public ObservableCollection<DynamicColumnDescription> RequestedColumns
        {
            get { return _requestedColumns; }
        }
        
        private ObservableCollection<DynamicColumnDescription> _requestedColumns;

        private void RequestedColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {          
            // Any change to the requested columns, including removals, marks the window filter as
            // edited.
            this.FiltreVisuelManagerModule.EstEditeFiltre = true;
            // Remplissage de la grilles si il y a eu un ajout de colonne
            if (e.NewItems != null)
            {
                Wait.ShowWaitStatus();

                // The reload check runs only when items were added and the last requested column
                // has no name.
                if (this.ColonnesDynamiquesManager.RequestedColumns.Last().Name.IsNullOrEmpty())
                {
                    InfosAChargerClientFournisseurListeEnum infosAChargerSelonRequestedColumns = InfosAChargerClientFournisseurListeEnum.Aucun;

                    foreach (DynamicColumnDescription colonneSelectionnee in this.ColonnesDynamiquesManager.RequestedColumns)
                    {
                        // Si aucune colonne dynamiques on fait rien
                        if (!colonneSelectionnee.Name.IsNullOrEmpty())
                        {
                            infosAChargerSelonRequestedColumns |= InfosColonnesChampsGCLookup[colonneSelectionnee.Name].Item1;
                        }
                    }
                    
                    // Keeps the requested flags that are not yet loaded. Example: requested 0b0110
                    // and loaded 0b0011 give 0b0110 ^ 0b0010 = 0b0100, so one new kind of data
                    // must be fetched; if the loaded flags covered 0b0110 the result is zero and
                    // nothing reloads.
                    InfosAChargerClientFournisseurListeEnum infosAchargerRestants = infosAChargerSelonRequestedColumns ^ (_infosChargees & infosAChargerSelonRequestedColumns);
                    this._infosACharger = infosAChargerSelonRequestedColumns;                       

                    // The reload reruns the current filter through LoadItems, which resets the tab
                    // to the main list and selects every row.
                    if (infosAchargerRestants != InfosAChargerClientFournisseurListeEnum.Aucun)
                    {
                        this._chargerListeClientFournisseur = true;
                        this.LoadItems();
                    }
                }  
            }
        }
        #endregion
        #region Adapter - Gestion des éléments temporaires

        /// <summary>
        /// Renvoi la liste d'entité concernés selon l'onglet actif
        /// </summary>     
        /// <returns>Les tiers GC correspondants aux entités selectionnés de l'entité courante </returns>
        public List<TEntityListeTravaux> DonnerListeSelectionne()
        {
            // Only explicitly selected rows count: a current row alone is not returned, so with no
            // selection the result is empty.
            var entitesSelectionnee = new List<TEntityListeTravauxView>();

            if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Temporaire)
            {
                entitesSelectionnee.AddRange(this.ItemsTravail.SelectedItems);
            }
            else
            {
                entitesSelectionnee.AddRange(this.Items.SelectedItems);
            }

            List<TEntityListeTravaux> listeDesTiersSelectionnees = new List<TEntityListeTravaux>();

            foreach (TEntityListeTravauxView itemSelectionnee in entitesSelectionnee)
            {
                listeDesTiersSelectionnees.Add(itemSelectionnee.UpdatingEntity);
            }

            return listeDesTiersSelectionnees;
        }


        /// <summary>
        /// Méthodes pour ajouter les éléments sélectionner dans la liste temporaire
        /// </summary>
        private void AjouterAListeTemporaire()
        {
            // Décoche des tiers dont la filtre change dans la liste temporaire 
            if (!ItemsTravail.IsEmpty())
            {
                // An existing temporary list is first passed to the subclass with false, meaning
                // the removal is part of this add rather than a user command.
                ExclureElementsListeTemporaire(false);
            }
            // Ajoute les nouveaux
            List<TEntityListeTravaux> listeTiersSelectionnes = new List<TEntityListeTravaux>();

            // Only selected rows are added; a current row alone adds nothing.
            foreach (TEntityListeTravauxView tiersSelectionnees in this.Items.SelectedItems)
            {
                listeTiersSelectionnes.Add(tiersSelectionnees.UpdatingEntity);
            }

            // Entities are appended here without a duplicate check; removing rows already present
            // is left to the subclass call above.
            this.Entity.ItemsTravail.AddRange(listeTiersSelectionnes);
            // Remplissage de la grille
            ItemsTravail.Refresh();
            // The new temporary list is fully selected and its tab shown, which closes the filter
            // panel through the OngletSelectionne setter.
            ItemsTravail.SelectAll();
            // Bascule sur l'onglet si on est sur l'onglet liste uniquement
            if (this.OngletSelectionne != OngletSelectionneTravauxTiersEnum.Temporaire)
            {
                this.OngletSelectionne = OngletSelectionneTravauxTiersEnum.Temporaire;
            }

        }

        #endregion

        #region Méthodes - protected
        /// <summary>
        /// Vérifie, si des élèments sont selectionnés ou si il n'y en pas, si un élément courant est déclaré
        /// </summary>
        /// <param name="estCommandListeTemporaire">Si l'appel viens d'une commandes (true) ou d'une méthodes interne (false)</param>
        /// <returns>Vrai si une élément est selectionnée</returns>
        public bool VerifierItemsSelectionnes(bool estCommandListeTemporaire = false)
        {
            // With estCommandListeTemporaire true the temporary-list guard is skipped; otherwise,
            // on the main list tab with a non-empty temporary list, a warning is shown and false
            // is returned before the selection is checked.
            if (estCommandListeTemporaire || VerifierListeTemporaireActive())
            {
                // A tab passes when it has at least one selected row or a current row; the other
                // tab's state is ignored.
                if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste && (this.Items.SelectedItems.Count != 0 || this.Items.CurrentItem != null) ||
                    this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Temporaire && (this.ItemsTravail.SelectedItems.Count != 0 || this.ItemsTravail.CurrentItem != null))
                {
                    return true;
                }
                else
                {
                    // Warns the user and returns false, and callers then do nothing.
                    DialogBox.Warning(BusinessErrorResGestionCom.TravauxClientFournisseur.AucunTiersSelectionne);
                    return false;
                }
            }
            else
            {
                return false; 
            }
        }

        /// <summary>
        /// Vérifie que l'on ajoute pas des tiers dans la liste temporaire alors que celle-ce existe déjà
        /// </summary>
        /// <returns>Vrai si il n'y a pas d'élement dans la liste temporaire</returns>
        public bool VerifierListeTemporaireActive()
        {
            // Blocks only on the main list tab while the temporary list has rows; on the temporary
            // tab, or with an empty temporary list, it returns true without a message.
            if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste && this.ItemsTravail.IsEmpty != true)
            {
                DialogBox.Warning(BusinessErrorResGestionCom.TravauxClientFournisseur.OngletListeTemporaireCreer);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Vérifie si on fait un action sur la fonction directe
        /// </summary>
        /// <returns>Vrai si on utilise l'item courant</returns>
        public bool VerifierUtilisationItemCourant()
        {
            // True when the active tab has no selected row but a current row, meaning the action
            // applies to that single row; false when rows are selected or nothing is current.
            if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Temporaire && this.ItemsTravail.SelectedItems.Count == 0 && this.ItemsTravail.CurrentItem != null ||
                            this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste && this.Items.SelectedItems.Count == 0 && this.Items.CurrentItem != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Récupérer l'item selectionné ou courant lors qu'on effectue une actions directe 
        /// </summary>
        /// <param name="messageAvertissementQuandPlusieurItems">Message lors qu'on selectionne plusieurs items alors que seulement un est acceptée pour l'actions</param>
        /// <returns>Item soit selectionné, soit courant</returns>
        public TEntityListeTravauxView RecuperaterItemSelectionneOuCourrant(string messageAvertissementQuandPlusieurItems)
        {
            // Returns default, which is null for these reference views, in each refused case:
            // guard failure, several rows selected, or nothing selected and no current row; each
            // case shows a warning first.
            if (VerifierListeTemporaireActive())
            {
                if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste && this.Items.SelectedItems.Count > 1 ||
                    this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Temporaire && this.ItemsTravail.SelectedItems.Count > 1)
                {
                    DialogBox.Warning(messageAvertissementQuandPlusieurItems);
                    return default(TEntityListeTravauxView);
                }
                else
                {
                    TEntityListeTravauxView tiersSelectionne;
                    if (this.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste)
                    {
                        // Exactly one selected row wins over the current row; the current row is
                        // used only when nothing is selected.
                        if(this.Items.SelectedItems.Count() == 1)
                        {
                            tiersSelectionne = this.Items.SelectedItems.First();
                        }
                        else
                        {
                            if (this.Items.CurrentItem == null)
                            {
                                DialogBox.Warning(BusinessErrorResGestionCom.TravauxClientFournisseur.AucunTiersSelectionne);
                                return default(TEntityListeTravauxView);
                            }
                            tiersSelectionne = this.Items.CurrentItem;
                        }
                    }
                    else
                    {
                        if (this.ItemsTravail.SelectedItems.Count() == 1)
                        {
                            tiersSelectionne = this.ItemsTravail.SelectedItems.First();
                        }
                        else
                        {
                            if (this.ItemsTravail.CurrentItem == null)
                            {
                                DialogBox.Warning(BusinessErrorResGestionCom.TravauxClientFournisseur.AucunTiersSelectionne);
                                return default(TEntityListeTravauxView);
                            }
                            tiersSelectionne = this.ItemsTravail.CurrentItem;
                        }
                    }
                    return tiersSelectionne;
                }
            }
            else
            {
                return default(TEntityListeTravauxView);
            }
        }
        #endregion

        #region Méthodes / Handlers - OnExecute/OnCanExecute / LoadDefaultViewState
        public override void OnInitialized()
        {
            // Init runs after the base initialization and before the column dictionary is built;
            // the dictionary must exist before any filtering, layout loading or column change
            // reads it.
            base.OnInitialized();

            // Initialisation
            this.Init();

            // Initialiser le filtre visuel et ses colonnes
            this.InfosColonnesChampsGCLookup = this.InitialiserInfosColonnesChampsClientFournisseur();
            // Every dictionary entry except the one keyed NomColonneInutilisable becomes an
            // available dynamic column, keyed by name with its DynamicColumnDescription.
            this.ColonnesDynamiquesManager.AvailableDynamicColumns = this.InfosColonnesChampsGCLookup
                .Where(x => x.Key != TiersCst.NomColonnesLookupTiers.NomColonneInutilisable).ToDictionary(x => x.Key, x => x.Value.Item3);
        }

        /// <summary>
        /// Marque le filtre visuel comme modifié lors de l'entrée en saisie
        /// </summary>
        protected override void BeginEditInternal(EditState state)
        {
            base.BeginEditInternal(state);
            // Any state other than the enum's default marks the window filter as edited.
            if (state != default(EditState))
            {
                this.FiltreVisuelManagerModule.EstEditeFiltre = true;
            }
        }
        #endregion

    }
}
