namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Lanlavik.Data.FormatState;
    using Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn;

    /// <summary>
    /// Classe de gestion pour l'écran de liste des lookups clients fournisseurs
    /// </summary>
    public class ColonnesDynamiquesLookupsClientFournisseurListe
    {

        #region Champ privés
        /// <summary>
        /// Champ privé contenant la description des colonnes dynamique
        /// </summary>
        private readonly ObservableCollection<DynamicColumnDescription> _dynamicColumnDescriptions = new ObservableCollection<DynamicColumnDescription>();

        /// <summary>
        /// Champ privé contenant la description des colonnes requetées
        /// </summary>
        private readonly ObservableCollection<DynamicColumnDescription> _requestedColumns = new ObservableCollection<DynamicColumnDescription>();

        /// <summary>
        /// Champ privé contenant la colonne dynamique courante
        /// </summary>
        private DynamicColumnDescription _colonneDynamiqueCourante;

        /// <summary>
        /// Champ privé contenant les colonnes dynamiques disponibles.
        /// </summary>
        private Dictionary<string, DynamicColumnDescription> _availableDynamicColumns;

        #endregion


        #region Propriétés publiques

        /// <summary>
        /// Propriété publique contenant les descriptions des colonnes dynamique
        /// </summary>
        public ObservableCollection<DynamicColumnDescription> DynamicColumnDescriptions { get { return this._dynamicColumnDescriptions; } }

        /// <summary>
        /// Propriété publique contenant les descriptions des colonnes requetées
        /// </summary>
        public ObservableCollection<DynamicColumnDescription> RequestedColumns { get { return this._requestedColumns; } }

        /// <summary>
        /// Colonne dynamique courant.
        /// </summary>
        public DynamicColumnDescription ColonneDynamiqueCourante 
        {
            get { return this._colonneDynamiqueCourante; }
            set { this._colonneDynamiqueCourante = value;  }
        }

        /// <summary>
        /// Les dynamiques colonnes disponibles.
        /// </summary>
        public Dictionary<string, DynamicColumnDescription> AvailableDynamicColumns
        {
            get { return this._availableDynamicColumns; }
            set { this._availableDynamicColumns = value; }
        }

        #endregion

        #region Méthodes
        /// <summary>
        /// Applique les noms de colonnes dynamiques de la listes des DynamicColumnDescriptions
        /// </summary>
        /// <param name="colonneFormatState">Données formattées issues des paramètre utilisateurs.</param>
        public void ApplyDynamicColumnDescription(ExtendedDataGridFormatState colonneFormatState)
        {
            Requires.NotNull(colonneFormatState, "colonneFormatState");
            var dynamicColumnDescriptions = colonneFormatState.ColumnFormatStates.Select(x =>
            {
                DynamicColumnDescription dynamicColumnDescription;
                // A saved column name missing from AvailableDynamicColumns leaves the out value
                // null, and the Where below drops it, so only known dynamic columns are kept.
                // AvailableDynamicColumns must be set before this call.
                this.AvailableDynamicColumns.TryGetValue(x.Name, out dynamicColumnDescription);

                return dynamicColumnDescription;
            }).Where(x => x != null);
            bool taillesIdentiques = true;
            
            if (this.DynamicColumnDescriptions.Count > 0)
            {
                // Materialised once so the lazy query is not re-run (with a lookup per saved
                // column) by Count() and the foreach loops below, and so the rebuild reads the
                // same snapshot that was compared.
                dynamicColumnDescriptions = dynamicColumnDescriptions.ToList();
                // A different count always means a different set. With equal counts, every saved
                // column must be found among the current ones for the set to count as unchanged.
                if (dynamicColumnDescriptions.Count() == this.DynamicColumnDescriptions.Count)
                {
                    foreach (DynamicColumnDescription item in dynamicColumnDescriptions)
                    {
                        // Names are compared ignoring case here, while InitialiserColonnesVisibles
                        // compares them exactly; a name differing only in case counts as present
                        // here but is added again there.
                        if (!this.DynamicColumnDescriptions.Any(col => string.Equals(col.Name, item.Name, System.StringComparison.OrdinalIgnoreCase)))
                        {
                            taillesIdentiques = false;
                            break;
                        }
                    }
                }
                else
                {
                    taillesIdentiques = false;
                }
            }
            else
            {
                // An empty collection is always filled from the saved layout, even when that
                // layout gives no known columns.
                taillesIdentiques = false;
            }

            // The collection is rebuilt only when the set of names differs; an identical set, even
            // in another order, leaves it untouched, so bound views are not notified needlessly.
            if (!taillesIdentiques)
            {
                // On retire tous les éléments de la liste.
                for (int i = this.DynamicColumnDescriptions.Count - 1; i >= 0; i--)
                {
                    this.DynamicColumnDescriptions.RemoveAt(i);
                }

                // On ajoute les colonnes dynamiques issues des paramètres utilisateurs.
                foreach (DynamicColumnDescription item in dynamicColumnDescriptions)
                {
                    // Items keep the order of the saved layout.
                    this.DynamicColumnDescriptions.Add(item);
                }
            }
        }

        /// <summary>
        /// Initialise la liste des colonnes visibles
        /// </summary>
        /// <param name="listeColonnesVisibles">Les colonnes visibles.</param>
        public void InitialiserColonnesVisibles(IEnumerable<DynamicColumnDescription> listeColonnesVisibles)
        {
            Requires.NotNull(listeColonnesVisibles, "listeColonnesVisibles");
            // Only adds columns not already present by exact name; existing columns are neither
            // removed nor reordered, and new ones go at the end.
            foreach (DynamicColumnDescription item in listeColonnesVisibles)
            {
                DynamicColumnDescription description = this.DynamicColumnDescriptions.FirstOrDefault(x => string.Equals(x.Name, item.Name));
                if (description == null)
                {
                    DynamicColumnDescriptions.Add(item);
                }
            }
        }

        /// <summary>
        /// Méthode pour donner le nom de toutes les colonnes
        /// </summary>
        /// <param name="formatstateDataGrid">Le format state</param>
        /// <returns>Les noms de colonnes</returns>
        internal List<string> DonnerNomColonnesDisponible(ExtendedDataGridFormatState formatstateDataGrid)
        {
            var listeNomColonnes = new List<string>();
            Requires.NotNull(formatstateDataGrid, "formatstateDataGrid");
            var listeColonnesDynamiques = formatstateDataGrid.ColumnFormatStates.Select(x =>
            {
                DynamicColumnDescription dynamicColumnDescription;
                // Same filter as in ApplyDynamicColumnDescription: the result keeps the saved
                // layout order and holds only names known in AvailableDynamicColumns, whatever
                // DynamicColumnDescriptions currently holds.
                this.AvailableDynamicColumns.TryGetValue(x.Name, out dynamicColumnDescription);

                return dynamicColumnDescription;
            }).Where(x => x != null);

            foreach (var dynamicColonne in listeColonnesDynamiques)
            {
                listeNomColonnes.Add(dynamicColonne.Name);
            }

            return listeNomColonnes;
        }

        /// <summary>
        /// Liste des colonnes 
        /// </summary>
        /// <returns>Retourne les colonnes dynamiques visibles.</returns>
        internal IEnumerable<string> DonnerNomColonnes()
        {
            // Lazy projection: it reflects the collection when enumerated, not when called.
            return DynamicColumnDescriptions.Select(dynCol => dynCol.Name);
        }
        #endregion

    }
}
