using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn;
using Lanlavik.Data.FormatState;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanlavik.GC.Common;
using System.ComponentModel;
using CommonCst = Lanlavik.GC.Common.CommonCst;
using System.Collections.Specialized;

using Lanlavik.GC.GestionCom.Tiers;

using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.Common.UI;
using EntityLookupCommonCst = Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Classe abstraîte pour la gestion des lookups sur les tiers listes (CF, Clients, Fournisseurs)
    /// </summary>
    /// <typeparam name="TSelf">Le type du module lui-même</typeparam>
    /// <typeparam name="TEntity">Le type d'entité porté par le module</typeparam>
    /// <typeparam name="TEntityView">Le type de vue associé à l'entité</typeparam>
    /// <typeparam name="TKey">Le type de la clef de l'entité</typeparam>
    public abstract class ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams> :
        UICustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams>
        where TSelf : ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams>, new()
        where TEntity : class
        where TEntityView : EntityViewBase<TEntity>
        where TParams : class, new()
    {
        #region Propriétés protégées à implémenter

        protected abstract Fenetre Fenetre { get; }
        #endregion

        #region States
        private const string nomExtendedDataGridWithDynamicColumnControl = "xGrilleListeClientFournisseur";
        private const string nomExtendedDataGrid = "xExtendedDataGrid";
        /// <summary>
        /// Les infos déjà chargées.
        /// </summary>
        private InfosAChargerClientFournisseurListeEnum _infosChargees = InfosAChargerClientFournisseurListeEnum.Aucune;
        //états
        private State _etatInfosAChargerForcee = new State("InfosAChargerForcee");

        /// <summary>
        /// Charge la liste des entités avec les informations demandées.
        /// </summary>
        /// <param name="infosACharger">Les informations à charger</param>
        /// <param name="filtre">Le filtre de recherche</param>
        /// <returns>La liste des entités</returns>
        protected abstract BusinessResult<List<TEntity>> ChargerListe(InfosAChargerClientFournisseurListeEnum infosACharger, TParams filtre);
        /// <summary>
        /// Les informations à charger en cours.
        /// </summary>
        protected InfosAChargerClientFournisseurListeEnum _infosACharger;
        private ColonnesDynamiquesLookupsClientFournisseurListe _colonnesDynamiquesManager = new ColonnesDynamiquesLookupsClientFournisseurListe();
        private ObservableCollection<DynamicColumnDescription> _requestedColumns = new ObservableCollection<DynamicColumnDescription>();
        private IList<TEntity> _listeClientFournisseurInFilter;
        private bool _afficherNonVisiblePourFiltreIncremetal;

        protected ClientFournisseurListeLookupModuleBase()
        {
            // Handlers attached in the constructor stay for the module's lifetime. Nothing in this
            // file detaches them.
            ColonnesDynamiquesManager.RequestedColumns.CollectionChanged += new NotifyCollectionChangedEventHandler(RequestedColumns_CollectionChanged);
            // AfterLoadFormatState adds the default sort once the saved layout, which may carry
            // its own sort, has been applied.
            Manager.AfterLoadFormatState += new EventHandler(Manager_AfterLoadFormatState);
            Manager.SaveFormatState += new EventHandler<FormatStateEventArgs>(Manager_SaveFormatState);
            Manager.LoadFormatState += new EventHandler<FormatStateEventArgs>(Manager_LoadFormatState);
        }
        #endregion States

        #region colonnes dynamiques

        /// <summary>
        /// Runs after a load of the format state. The default sort is added only when the restored
        /// layout has none.
        /// </summary>
        private void Manager_AfterLoadFormatState(object sender, EventArgs e)
        {
            AppliquerColonnesDynamiquesSortDescriptionParDefaut();
        }

        private void ChargerListeAvecInfos(IEnumerable<string> listeNomColonne, bool estPremierChargement)
        {
            InfosAChargerClientFournisseurListeEnum infosDemandees = InfosAChargerClientFournisseurListeEnum.Aucune;
            infosDemandees = DonnerInfosDemandeParNomColonnes(infosDemandees, listeNomColonne);
            // Stored before masking so the forced load fetches every requested flag, not only the
            // missing ones; _infosChargees then equals the full request.
            _infosACharger = infosDemandees;
            // valeurs a charger = celle qui n'étaient pas chargées
            infosDemandees = infosDemandees & ~_infosChargees;
            // S'il y a des informations à charger, on charge la liste avec les nouvelles informations ; s'il s'agit du premier chargement, on charge la liste quelles que soient les informations.
            if (estPremierChargement || infosDemandees != InfosAChargerClientFournisseurListeEnum.Aucune)
            {
                // While this state is active, LoadEntities takes _infosACharger as is instead of
                // recomputing it from the format state or the columns. The finally block removes
                // it even if LoadItems throws, so later normal searches recompute again.
                States.Include(_etatInfosAChargerForcee);
                try
                {
                    LoadItems(false);
                }
                finally
                {
                    States.Exclude(_etatInfosAChargerForcee);
                }
            }
        }

        /// <summary>
        /// Informations à charger, champ de filtrage et description de colonne, par nom de colonne
        /// </summary>
        protected Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> InfosColonnesChampsGCLookup { get; private set; }

        /// <summary>
        /// Liste des champs avec mot clé dans lequel il faut filtrer avec le bouton
        /// </summary>
        protected IEnumerable<FilterField> ListeChampsFiltrage
        {
            get
            {
                // Columns without a filter field (null Item2) are left out. The sequence is lazy
                // and is re-evaluated on each enumeration.
                return InfosColonnesChampsGCLookup.Select((x) => { return x.Value.Item2; }).Where((x) => { return x != null; });
            }
        }

        public ColonnesDynamiquesLookupsClientFournisseurListe ColonnesDynamiquesManager
        {
            get { return _colonnesDynamiquesManager; }
        }

        protected abstract Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum,
            FilterField, DynamicColumnDescription>> InitialiserInfosColonnesChampsClientFournisseur();


        /// <summary>
        /// Sauvegarde des données dans la bdd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            BusinessResult resultat;
            // A failed save is reported through CheckBusinessResult and is not thrown here.
            EtatFenetreSaisieMetierManager.Sauver(this, e.MainFormatState, Fenetre, null, out resultat);
            CheckBusinessResult(resultat);
        }

        /// <summary>
        /// Chargement de l'état de la fenêtre et application des colonnes dynamiques
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            ExtendedDataGridFormatState dataGridState = null;
            BusinessResult resultat;
            EtatFenetre etatFenetre = InstanceFor<EtatFenetreUIService>().DonnerElementParFenetreId(Fenetre, out resultat);
            if (CheckBusinessResult(resultat) && etatFenetre != null && etatFenetre.FormatVisuel != null)
            {
                foreach (ContentControlFormatState uiElementState in etatFenetre.FormatVisuel.FormatStates.OfType<ContentControlFormatState>())
                {
                    ContentControlFormatState dynamicControlState = uiElementState.ChildrenFormatState.OfType<ContentControlFormatState>().FirstOrDefault
                        (state => String.Equals(state.Name, nomExtendedDataGridWithDynamicColumnControl, StringComparison.OrdinalIgnoreCase));
                    if (dynamicControlState != null)
                    {
                        dataGridState = dynamicControlState.ChildrenFormatState.OfType<ExtendedDataGridFormatState>().FirstOrDefault
                            (state => String.Equals(state.Name, nomExtendedDataGrid, StringComparison.OrdinalIgnoreCase));
                        if (dataGridState != null)
                        {
                            break;
                        }
                    }
                }
                //on met à jour le format state
                e.MainFormatState = etatFenetre.FormatVisuel;
            }
            if (dataGridState != null)
            {
                ColonnesDynamiquesManager.ApplyDynamicColumnDescription(dataGridState);
            }
            else
            {
                // When there is no stored grid layout, the visible columns come from the default
                // rules.
                ColonnesDynamiquesManager.InitialiserColonnesVisibles(ClientFournisseurListeUIRules.DonnerListeColonnesVisibles());
            }

        }

        /// <summary>
        /// Quand on modifie les colonnes demandées dans la grille.
        /// Cas Ajouter colonne en cours. Entraine le rechargement de la liste.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RequestedColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                Wait.ShowWaitStatus();
                // The reload only happens when the last requested column has an empty name, which
                // is the column being added. Wait.ShowWaitStatus has already run in either case.
                if (ColonnesDynamiquesManager.RequestedColumns.Last().Name.IsNullOrEmpty())
                {
                    // On charge les informations s'il y a de nouvelles informations à charger
                    ChargerListeAvecInfos(ColonnesDynamiquesManager.RequestedColumns.Select((description) => { return description.Name; }), false);
                }
            }
        }

        /// <summary>
        /// Applique le tri par défaut s'il n'y a pas de tri défini
        /// </summary>
        public void AppliquerColonnesDynamiquesSortDescriptionParDefaut()
        {
            // An existing sort is left untouched. Only an empty list gets the ascending sort on
            // "Code".
            if (Items.SortDescriptions.IsEmpty())
            {
                Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
            }
        }

        /// <summary>
        /// Charges entities is call by the engine on "root" item
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<TEntity> LoadEntities()
        {
            Wait.ShowWaitStatus();
            // The incremental filter always loads with Aucune and caches the result. The cache is
            // never cleared here, so later calls in filter mode return the same list whatever the
            // columns or params. If the first load fails the field stays null, the load is retried
            // next time, and null is returned.
            if (InFilter)
            {//uniquement pour les filtre incrementaux
                if (_listeClientFournisseurInFilter == null)
                {
                    // Called before ChargerListe so the visibility setting is in place when the
                    // filter list is loaded.
                    RenseignerAfficherNonVisibles();
                    BusinessResult<List<TEntity>> brListeClientFournisseurInFilter = ChargerListe(InfosAChargerClientFournisseurListeEnum.Aucune, Params.Entity);

                    if (CheckBusinessResult(brListeClientFournisseurInFilter) && brListeClientFournisseurInFilter.Value != null)
                    {
                        _listeClientFournisseurInFilter = brListeClientFournisseurInFilter.Value;
                    }
                }
                return _listeClientFournisseurInFilter;
            }
            else //cas d'une recherche normal
            {

                InfosAChargerClientFournisseurListeEnum InfosAChargerClientFournisseurListeEnum;
                if (!States.IsActive(_etatInfosAChargerForcee))
                {
                    if (_infosChargees == InfosAChargerClientFournisseurListeEnum.Aucune)
                    {
                        // Nothing is loaded yet, so the columns come from the saved window layout
                        // rather than from ColonnesDynamiquesManager.
                        InfosAChargerClientFournisseurListeEnum = RecupererInfosAChargerDepuisFormatState();
                    }
                    else
                    {
                        InfosAChargerClientFournisseurListeEnum = RecupererInfosAChargerDepuisColonnes();
                    }
                }
                else
                {
                    // Set by ChargerListeAvecInfos while _etatInfosAChargerForcee is included.
                    InfosAChargerClientFournisseurListeEnum = _infosACharger;
                }
                BusinessResult<List<TEntity>> maListeTiersGC = ChargerListe(InfosAChargerClientFournisseurListeEnum, Params.Entity);
                if (CheckBusinessResult(maListeTiersGC) && maListeTiersGC.Value != null)
                {
                    // Les infos ont été chargées
                    _infosChargees = InfosAChargerClientFournisseurListeEnum;
                    return maListeTiersGC.Value;
                }
                else
                {
                    return new List<TEntity>();
                }
            }

        }

        private InfosAChargerClientFournisseurListeEnum RecupererInfosAChargerDepuisColonnes()
        {
            IEnumerable<string> nomColonnes = ColonnesDynamiquesManager.DonnerNomColonnes();
            InfosAChargerClientFournisseurListeEnum infosDemandees = InfosAChargerClientFournisseurListeEnum.Aucune;
            return DonnerInfosDemandeParNomColonnes(infosDemandees, nomColonnes);
        }

        /// <summary>
        /// Repeats the same search as Manager_LoadFormatState but only derives the flags to load.
        /// With no stored grid it returns Aucune.
        /// </summary>
        private InfosAChargerClientFournisseurListeEnum RecupererInfosAChargerDepuisFormatState()
        {
            ExtendedDataGridFormatState dataGridState = null;
            BusinessResult resultat;
            EtatFenetre etatFenetre = InstanceFor<EtatFenetreUIService>().DonnerElementParFenetreId(Fenetre, out resultat);
            if (CheckBusinessResult(resultat) && etatFenetre != null && etatFenetre.FormatVisuel != null)
            {
                foreach (ContentControlFormatState uiElementState in etatFenetre.FormatVisuel.FormatStates.OfType<ContentControlFormatState>())
                {
                    ContentControlFormatState dynamicControlState = uiElementState.ChildrenFormatState.OfType<ContentControlFormatState>().FirstOrDefault
                        (state => String.Equals(state.Name, nomExtendedDataGridWithDynamicColumnControl, StringComparison.OrdinalIgnoreCase));
                    if (dynamicControlState != null)
                    {
                        dataGridState = dynamicControlState.ChildrenFormatState.OfType<ExtendedDataGridFormatState>().FirstOrDefault
                            (state => String.Equals(state.Name, nomExtendedDataGrid, StringComparison.OrdinalIgnoreCase));
                        if (dataGridState != null)
                        {
                            break;
                        }
                    }
                }
            }

            InfosAChargerClientFournisseurListeEnum infosDemandees = InfosAChargerClientFournisseurListeEnum.Aucune;
            if (dataGridState != null)
            {
                // On cherche les informations à charger depuis les colonnes présentes dans la grille.
                List<string> nomColonnes = ColonnesDynamiquesManager.DonnerNomColonnesDisponible(dataGridState);
                infosDemandees = DonnerInfosDemandeParNomColonnes(infosDemandees, nomColonnes);
            }
            return infosDemandees;
        }

        protected override void OnShowing(CancelEventArgs e)
        {
            base.OnShowing(e);
            // Each showing starts with no loaded flags, so the first normal load reads the columns
            // from the saved format state.
            _infosChargees = InfosAChargerClientFournisseurListeEnum.Aucune;
        }

        public override void OnInitialized()
        {
            base.OnInitialized();
            // This must run before any lookup by column name. DonnerInfosDemandeParNomColonnes and
            // ListeChampsFiltrage dereference this dictionary.
            InfosColonnesChampsGCLookup = InitialiserInfosColonnesChampsClientFournisseur();
            // The available columns are the third tuple items, keyed by the same column names.
            ColonnesDynamiquesManager.AvailableDynamicColumns = InfosColonnesChampsGCLookup.ToDictionary(x => x.Key, x => x.Value.Item3);
        }
        #endregion

        #region colonnes dynamiques

        #region methode privé
        /// <summary>
        /// Donne les informations à charger demandée pour un liste  de nom de colonnes.
        /// </summary>
        /// <param name="infosDemandees">Informations déjà demandées</param>
        /// <param name="nomColonnes">Les nom des colonnes demandées</param>
        /// <returns>Les informations demandées pour ces nom de colonnes</returns>
        internal InfosAChargerClientFournisseurListeEnum DonnerInfosDemandeParNomColonnes(InfosAChargerClientFournisseurListeEnum infosDemandees, IEnumerable<string> nomColonnes)
        {
            // Flags are ORed, so duplicate names add nothing. An empty sequence returns the input
            // value unchanged.
            foreach (string nomColonne in nomColonnes)
            {
                if (!nomColonne.IsNullOrEmpty())
                {
                    // The indexer throws KeyNotFoundException for a non-empty name missing from
                    // InfosColonnesChampsGCLookup. Empty or null names are skipped.
                    infosDemandees = infosDemandees | InfosColonnesChampsGCLookup[nomColonne].Item1;
                }
            }
            return infosDemandees;
        }
        #endregion

        #endregion


        /// <summary>
        /// Boolean permettant de savoir si on doit afficher les entités non visibles pour le filtre incremental
        /// </summary>
        public bool AfficherNonVisiblePourFiltreIncremetal
        {
            get { return _afficherNonVisiblePourFiltreIncremetal; }
            set { _afficherNonVisiblePourFiltreIncremetal = value; }
        }

        #region Properties
        public static readonly ViewValueProperty<ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams>, string> ContenuFiltreAvanceProperty =
                new ViewValueProperty<ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams>, string>("ContenuFiltreAvance",
                ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.AncunFiltreAvance"));

        public string ContenuFiltreAvance
        {
            get { return GetValue(ContenuFiltreAvanceProperty); }
            set { SetValue(ContenuFiltreAvanceProperty, value); }
        }

        public static readonly ViewValueProperty<ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams>, Boolean> ModificationFiltreProperty =
                new ViewValueProperty<ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams>, Boolean>("ModificationFiltre");

        public Boolean ModificationFiltre
        {
            get { return GetValue(ModificationFiltreProperty); }
            set { SetValue(ModificationFiltreProperty, value); }
        }

        [DependOn("Params.IsEditing")]
        [DependOn("ModificationFiltre")]
        public Windows.Controls.DataInformationBlockDisplayMode InformationFiltre
        {
            get
            {
                // Editing the params or changing the filter switches the display to ErrorWarning.
                // Otherwise it shows ReadError.
                if (Params.IsEditing || ModificationFiltre)
                {
                    return Windows.Controls.DataInformationBlockDisplayMode.ErrorWarning;
                }
                else
                {
                    return Windows.Controls.DataInformationBlockDisplayMode.ReadError;
                }
            }
        }


        /// <summary>
        /// Description des colonnes demandées par l'utilisateur
        /// </summary>
        public ObservableCollection<DynamicColumnDescription> RequestedColumns
        {
            get { return _requestedColumns; }
        }
        #endregion

        /// <summary>
        /// Renseigne l'affichage des entités non visibles avant le chargement de la liste du filtre incrémental.
        /// </summary>
        protected abstract void RenseignerAfficherNonVisibles();
    }

}
