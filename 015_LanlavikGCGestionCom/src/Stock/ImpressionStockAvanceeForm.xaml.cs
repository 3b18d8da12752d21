/*
 * Builds the window for an advanced stock or stock-movement print, where the user picks fields
 * from tree views into two column grids per tab, "à éditer" and "éditables", then prints or
 * exports them. The constructor creates an ImpressionStockAvanceeModule that holds the shared
 * lists (lstCompleteChampsAEditer as field catalogue, lstColonneCourante, lstColonneASauvegarder,
 * lstColonnesAEditer) and raises two events handled here: one rebuilds the grids from saved
 * columns, the other dispatches the print, export and save buttons. Adding or removing columns
 * keeps the grids, lstColonneCourante and the module's RightType flags in step. Print and export
 * first check the date range, then flatten the current tab's grids into lstColonnesAEditer, and
 * only then call the module.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Microsoft.Windows.Controls;
    using Microsoft.Windows.Controls.Primitives;

    using Lanlavik;
    using Lanlavik.Common;
    using Lanlavik.Data;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Input.Primitives;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Lookups.LookupView;
    using Lanlavik.Progiciel.Windows.Controls.HelpVideos;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Lookup;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    using Lanlavik.GC.GestionCom.Stock.ImpressionStock;

    using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

    /// <summary>
    /// Logique d'interaction pour ImpressionStockAvanceeForm.xaml
    /// </summary>
    public partial class ImpressionStockAvanceeForm : UIFormGC
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public ImpressionStockAvanceeForm()
        {
            InitializeComponent();
            this.InitializeModule();

            // The stock-tab and movements-tab product lookups share one Initialize handler, so
            // both start with the same default product filter.
            UILookupModuleBase<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>.LookupEvents[this.xLkProduits].Initialize += this.ImpressionStockAvanceeForm_Initialize;
            UILookupModuleBase<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>.LookupEvents[this.xLkProduitsMvt].Initialize += this.ImpressionStockAvanceeForm_Initialize;
            // The parameter control gets the module instance created by InitializeModule as its
            // DataContext, so its bindings and this form's code read and write the same module
            // state.
            this.xTBUIControlAction.Control = new ParamImpressionAvanceeStockControl()
            {
                DataContext = this.Module
            };
        }


        /// <summary>
        /// Initialisation du lookup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImpressionStockAvanceeForm_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // The filter starts from the shared defaults, and then only TypeProduitListe is
            // overridden according to the software flavour.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

            // Pas de SQP en logiciel Cuve
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                // The branches are tested in order and the first match wins. A Cuve application
                // therefore always gets Cuvee, even when the ERP module is active.
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Cuvee;
            }
            else if(!InfosAppliUIContext.DefaultContext.EstLogicielCuve && InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) // ou ERP
            {
                // Reached only when the application is not Cuve. An active ERP module, or a
                // viticole application on the next branch, gives _ChampTousSauf_SQPouERP. Every
                // other case falls through to _ChampTousSauf_SQP.
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum._ChampTousSauf_SQPouERP;
            }
            else if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum._ChampTousSauf_SQPouERP;
            }
            else
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum._ChampTousSauf_SQP;

            // This is set after the if chain, so VCI families are shown whichever product type was
            // chosen.
            e.Params.AfficherFamilleVCI = true;
        }

        /// <summary>
        /// Déclarer le module utilisé
        /// </summary>
        private void InitializeModule()
        {
            // The module is created before its events are subscribed, so
            // ChargementGridColonneAEditer and ImpressionExport raised by this instance reach this
            // form.
            this.Module = new ImpressionStockAvanceeModule();
            this.Module.ChargementGridColonneAEditer += new ChargementGridColonneAEditerEventHandler(Module_ChargementGridColonneAEditer);
            this.Module.ImpressionExport += new ImpressionExportEventHandler(Module_ImpressionExport);
        }

        /// <summary>
        /// Le module utilisé
        /// </summary>
        public ImpressionStockAvanceeModule Module
        {
            get
            {
                // This is a typed view over the base class's InternalModule. The explicit cast
                // throws InvalidCastException if InternalModule holds another module type. A null
                // value passes through the cast as null.
                return (ImpressionStockAvanceeModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        /// <summary>
        /// Gestion de l'impression et de l'export suite à l'appui du bouton
        /// </summary>
        /// <param name="boutonDeclenche"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Module_ImpressionExport(ImpressionStockAvanceeModule.BoutonDeclencheEnum boutonDeclenche, object sender, EventArgs e)
        {
            // Print and both exports go through the date check and the column check before the
            // module does any work. SauvegarderParam only fills lstColonneASauvegarder for the
            // module. Any other enum value is ignored.
            switch (boutonDeclenche)
            {
                case ImpressionStockAvanceeModule.BoutonDeclencheEnum.Imprimer:
                    this.Imprimer();
                    break;

                case ImpressionStockAvanceeModule.BoutonDeclencheEnum.ExporterVersExcel:
                    this.ExporterSousExcel();
                    break;

                case ImpressionStockAvanceeModule.BoutonDeclencheEnum.ExporterVersPressePapier:
                    this.ExporterVersPressePapier();
                    break;

                case ImpressionStockAvanceeModule.BoutonDeclencheEnum.SauvegarderParam:
                    this.AlimenterLstColonneASauvegarder();
                    break;
            }
        }

        /// <summary>
        /// Alimentation de la liste pour la sauvegarde des paramètres en variable stockée
        /// </summary>
        void AlimenterLstColonneASauvegarder()
        {
            // The list is cleared first so that repeated saves replace the previous snapshot
            // instead of appending to it.
            this.Module.lstColonneASauvegarder.Clear();

            List<DataGridColumn> listColonneAEditerTrier = new List<DataGridColumn>();

            // Both tabs are saved in one list, whatever tab is current. The order is: stock à
            // éditer, stock éditables, movements à éditer, movements éditables. Each grid is
            // sorted by DisplayIndex, so columns the user dragged are saved in their on-screen
            // order.
            listColonneAEditerTrier.AddRange(this.xGridColonnesAEditer.Columns.OrderBy(key => key.DisplayIndex));
            listColonneAEditerTrier.AddRange(this.xGridColonnesEditables.Columns.OrderBy(key => key.DisplayIndex));
            listColonneAEditerTrier.AddRange(this.xGridColonnesMvtAEditer.Columns.OrderBy(key => key.DisplayIndex));
            listColonneAEditerTrier.AddRange(this.xGridColonnesMvtEditables.Columns.OrderBy(key => key.DisplayIndex));

            foreach (DataGridColumn d in listColonneAEditerTrier)
            {
                // Only text columns with a non-empty header are saved. The width is ActualWidth
                // converted by Convert.ToInt32, which rounds half to even, so 120.5 becomes 120
                // and 121.5 becomes 122.
                if (d != null && d is ExtendedDataGridTextColumn && !string.IsNullOrEmpty(d.Header.ToString()))
                {
                    ImpressionStockAvanceColonneAEditer chp = new ImpressionStockAvanceColonneAEditer();
                    chp.NomColonne = ((ExtendedDataGridTextColumn)d).Name;
                    chp.LargeurColonne = Convert.ToInt32(d.ActualWidth);
                    this.Module.lstColonneASauvegarder.Add(chp);
                }
            }
        }

        /// <summary>
        /// Chargement des colonnes précédement sauvegardées
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Module_ChargementGridColonneAEditer(object sender, EventArgs e)
        {
            // The method works on a copy of the saved list. Reload uses this copy, while the grids
            // and lstColonneCourante are rebuilt below.
            List<ImpressionStockAvanceColonneAEditer> lstColonnesChp = new List<ImpressionStockAvanceColonneAEditer>();
            lstColonnesChp.AddRange(this.Module.lstColonneASauvegarder);

            // The current-column names are emptied here, and the Ajout methods re-add one name for
            // each column they actually insert.
            this.Module.lstColonneCourante.Clear();

            // All four grids on both tabs are emptied, so a reload replaces the user's columns
            // instead of merging with them. The Vider methods also reset the rights flags for any
            // grid that had columns.
            this.ViderColonnesAEditer(StockCst.TypeEditionAvanceeStockEnum.Stock);
            this.ViderColonnesAEditer(StockCst.TypeEditionAvanceeStockEnum.Mouvements);

            this.ViderColonnesEditables(StockCst.TypeEditionAvanceeStockEnum.Stock);
            this.ViderColonnesEditables(StockCst.TypeEditionAvanceeStockEnum.Mouvements);

            // historique disponible?
            foreach (ImpressionStockAvanceColonneAEditer col in lstColonnesChp)
            {
                // Each saved entry becomes a fresh column that uses the same header template as
                // columns added by hand.
                ExtendedDataGridTextColumn chpAAjout = new ExtendedDataGridTextColumn();

                chpAAjout.HeaderTemplate = (DataTemplate)this.TryFindResource("TemplateHeaderColonne");
                // A saved column name that is no longer in lstCompleteChampsAEditer is skipped,
                // so the reload goes on with the remaining columns.
                ImpressionStockAvanceChampAEditer champ = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == col.NomColonne);
                if (champ == null)
                {
                    continue;
                }
                // The header is the catalogue's table label and the name is the field code. The
                // saved width is restored directly; DefinirTailleColonnes is not consulted on
                // reload.
                chpAAjout.Header = champ.ChampAEditerLibelleTableau;
                chpAAjout.Name = col.NomColonne;
                chpAAjout.Width = col.LargeurColonne;

                StockCst.TypeEditionAvanceeStockEnum onglet;

                // The tab is decided only by the name suffix. For example, "StockFinMvt" and
                // "StockFinMvtLAP" go to Mouvements, and "ArtCode" goes to Stock. The second test
                // is needed because a name ending in "MvtLAP" does not end in "Mvt".
                if (col.NomColonne.EndsWith("Mvt", StringComparison.Ordinal) || col.NomColonne.EndsWith("MvtLAP", StringComparison.Ordinal))
                {
                    onglet = StockCst.TypeEditionAvanceeStockEnum.Mouvements;
                }
                else
                {
                    onglet = StockCst.TypeEditionAvanceeStockEnum.Stock;
                }

                // The catalogue's TypeColonne picks the grid: Editable goes to the éditables grid,
                // and any other value goes to the à éditer grid. Both Ajout methods then apply
                // their duplicate check and rights updates as for a manual add.
                if (this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == col.NomColonne).TypeColonne == StockCst.TypeColonneEditionAvanceeStockEnum.Editable)
                {
                    this.AjoutElementDansGridColonnesEditables(chpAAjout, onglet);
                }
                else
                {
                    this.AjoutElementDansGridColonnesAEditer(chpAAjout, onglet);
                }
            }
        }

        #region Evénements

        #region liste des données sélectionnées

        /// <summary>
        /// Ajout d'un élément à la liste des éléments à éditer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xBTAjoutColonneAEditer_Click(object sender, RoutedEventArgs e)
        {
            ExtendedTreeView listeAEditer;
            // The current tab comes from the print options. Stock uses xListeAEditer, and any
            // other value uses the movements tree.
            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                listeAEditer = xListeAEditer;
            }
            else
            {
                listeAEditer = xListeMvtAEditer;
            }

            if (listeAEditer.SelectedItem != null)
            {
                // Only a node without children can become a column. Selecting a node that has
                // children shows the SelectionnerDernierElementDuNoeud warning instead.
                if (!((MenuActionBase)listeAEditer.SelectedItem).HasItems)
                {
                    ExtendedDataGridTextColumn chpAAjout = new ExtendedDataGridTextColumn();
                    chpAAjout.HeaderTemplate = (DataTemplate)this.TryFindResource("TemplateHeaderColonne");
                    // The tree node's Name is the field code. It is used to find the catalogue
                    // entry for the header label and becomes the column Name.
                    chpAAjout.Header = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == ((ActionBase)listeAEditer.SelectedItem).Name).ChampAEditerLibelleTableau;
                    chpAAjout.Name = ((ActionBase)listeAEditer.SelectedItem).Name;
                    // The width comes from DefinirTailleColonnes. Only a positive result is
                    // applied; zero or a negative value leaves the column at its default width.
                    int taille = GenerateurImpressionStockAvance.DefinirTailleColonnes(chpAAjout.Name);
                    if (taille > 0)
                    {
                        chpAAjout.Width = taille;
                    }
                    // The column always goes to the à éditer grid of the current tab. The
                    // éditables button further down follows the same steps with the other trees
                    // and grid.
                    this.AjoutElementDansGridColonnesAEditer(chpAAjout, onglet);
                }
                else
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SelectionnerDernierElementDuNoeud"));
                }
            }
            else
            {
                // Nothing is selected in the tree, so the user is asked to select an element and
                // no column is created.
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SelectionnerElementTreeView"));
            }
        }


        /// <summary>
        /// Ajoute d'un élément à la liste des éléments éditables
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xBTAjoutColonneEditable_Click(object sender, RoutedEventArgs e)
        {
            ExtendedTreeView listeEditables;
            // This mirrors the à éditer button, but uses xListeEditables or xListeMvtEditables and
            // adds to the éditables grid of the current tab.
            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                listeEditables = xListeEditables;
            }
            else
            {
                listeEditables = xListeMvtEditables;
            }

            if (listeEditables.SelectedItem != null)
            {
                if (!((MenuActionBase)listeEditables.SelectedItem).HasItems)
                {
                    ExtendedDataGridTextColumn chpAAjout = new ExtendedDataGridTextColumn();
                    chpAAjout.HeaderTemplate = (DataTemplate)this.TryFindResource("TemplateHeaderColonne");
                    chpAAjout.Header = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == ((ActionBase)listeEditables.SelectedItem).Name).ChampAEditerLibelleTableau;
                    chpAAjout.Name = ((ActionBase)listeEditables.SelectedItem).Name;
                    int taille = GenerateurImpressionStockAvance.DefinirTailleColonnes(chpAAjout.Name);
                    if (taille > 0)
                    {
                        chpAAjout.Width = taille;
                    }
                    // The leaf check, catalogue lookup and width rule are the same as for the à
                    // éditer button.
                    this.AjoutElementDansGridColonnesEditables(chpAAjout, onglet);
                }
                else
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SelectionnerDernierElementDuNoeud"));
                }
            }
            else
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SelectionnerElementTreeView"));
            }
        }

        /// <summary>
        /// Fonction d'ajout d'une colonne à la GRID des colonnes à éditer
        /// </summary>
        /// <param name="colonne">colonne à ajouter</param>
        /// <param name="onglet">onglet courant : Stock ou Mouvements</param>
        private void AjoutElementDansGridColonnesAEditer(ExtendedDataGridTextColumn colonne, StockCst.TypeEditionAvanceeStockEnum onglet)
        {
            // The grid is chosen from the onglet argument. On reload this is the tab computed from
            // the name, not the tab currently shown.
            ExtendedDataGrid grid;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                grid = xGridColonnesAEditer;
                // le droit est_ce que si au départ j'avais aucune valeur dans la grid
                if (grid.Columns.Count == 0)
                {
                    this.Module.MsgAucuneColonneRightType = RightType.Disabled;
                    this.Module.ColonnesAEditerRightType = RightType.Create;
                }
            }
            else
            {
                grid = xGridColonnesMvtAEditer;
                // le droit est_ce que si au départ j'avais aucune valeur dans la grid
                if (grid.Columns.Count == 0)
                {
                    this.Module.MsgAucuneColonneMvtRightType = RightType.Disabled;
                    this.Module.ColonnesMvtAEditerRightType = RightType.Create;
                }
            }

            // on verifie si l'élément ou la colonne à ajouter n'existe pas déjà, si oui, on ajoute pas
            bool ajout = false;
            // A column counts as already present when its Header equals the new column's Header.
            // On a match nothing is added and the ElementAEditerDejaPresent warning is shown.
            foreach (DataGridColumn col in grid.Columns)
            {
                if (col.Header == colonne.Header)
                {
                    ajout = true;
                    break;
                }
            }

            if (!ajout)
            {
                // The grid column and the lstColonneCourante entry are only added together, so the
                // list holds one code for each column actually inserted.
                grid.Columns.Add(colonne);
                this.Module.lstColonneCourante.Add(colonne.Name);
            }
            else
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ElementAEditerDejaPresent"));
            }
        }

        /// <summary>
        /// Fonction d'ajout d'une colonne à la GRID des colonnes éditables 
        /// </summary>
        /// <param name="colonne">colonne à ajouter</param>
        /// <param name="onglet">onglet courant : Stock ou Mouvements</param>
        private void AjoutElementDansGridColonnesEditables(ExtendedDataGridTextColumn colonne, StockCst.TypeEditionAvanceeStockEnum onglet)
        {
            // This is the éditables counterpart of the method above. It sets
            // ColonnesEditablesRightType or ColonnesMvtEditablesRightType, and it shares the "no
            // column" message flag of its tab with the à éditer grid.
            ExtendedDataGrid grid;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                grid = xGridColonnesEditables;
                // le droit est_ce que si au départ j'avais aucune valeur dans la grid
                if (grid.Columns.Count == 0)
                {
                    this.Module.MsgAucuneColonneRightType = RightType.Disabled;
                    this.Module.ColonnesEditablesRightType = RightType.Create;
                }
            }
            else
            {
                grid = xGridColonnesMvtEditables;
                // le droit est_ce que si au départ j'avais aucune valeur dans la grid
                if (grid.Columns.Count == 0)
                {
                    this.Module.MsgAucuneColonneMvtRightType = RightType.Disabled;
                    this.Module.ColonnesMvtEditablesRightType = RightType.Create;
                }
            }

            // on verifie si l'élément ou la colonne à ajouter n'existe pas déjà, si oui, on ajoute pas
            bool ajout = false;
            // Same Header-based duplicate test as for the à éditer grid, limited to this éditables
            // grid.
            foreach (DataGridColumn col in grid.Columns)
            {
                if (col.Header == colonne.Header)
                {
                    ajout = true;
                    break;
                }
            }

            if (!ajout)
            {
                grid.Columns.Add(colonne);
                this.Module.lstColonneCourante.Add(colonne.Name);
            }
            else
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.ElementAEditerDejaPresent"));
            }
        }

        /// <summary>
        /// Désélectionner toutes les colonnes à éditer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xBTViderColonnesAEditer_Click(object sender, RoutedEventArgs e)
        {
            // The button clears only the grid of the tab currently shown.
            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;

            this.ViderColonnesAEditer(onglet);
        }

        /// <summary>
        /// Désélectionner toutes les colonnes à éditer
        /// </summary>
        private void ViderColonnesAEditer(StockCst.TypeEditionAvanceeStockEnum onglet)
        {
            ExtendedDataGrid grid;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                grid = xGridColonnesAEditer;
            }
            else
            {
                grid = xGridColonnesMvtAEditer;
            }

            // An empty grid is left untouched, including its rights flags. Otherwise the grid is
            // emptied and the whole lstColonneCourante is cleared, which also removes the names of
            // columns still shown in other grids.
            if (grid.Columns.Count > 0)
            {
                grid.Columns.Clear();
                this.Module.lstColonneCourante.Clear();
                if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
                {
                    this.Module.ColonnesAEditerRightType = RightType.Disabled;
                    // The "no column" message is shown again only when the other grid of the same
                    // tab is empty too. For example, clearing 3 à éditer columns while 2 éditables
                    // remain keeps the message hidden.
                    if (xGridColonnesEditables.Columns.Count == 0)
                    {
                        this.Module.MsgAucuneColonneRightType = RightType.Read;
                    }
                }
                else
                {
                    this.Module.ColonnesMvtAEditerRightType = RightType.Disabled;
                    if (xGridColonnesMvtEditables.Columns.Count == 0)
                    {
                        this.Module.MsgAucuneColonneMvtRightType = RightType.Read;
                    }
                }
            }
        }


        /// <summary>
        /// Désélectionner toutes les colonnes éditables
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xBTViderColonnesEditables_Click(object sender, RoutedEventArgs e)
        {
            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;

            this.ViderColonnesEditables(onglet);
        }

        /// <summary>
        /// Désélectionner toutes les colonnes éditables
        /// </summary>
        private void ViderColonnesEditables(StockCst.TypeEditionAvanceeStockEnum onglet)
        {
            // Same flow as ViderColonnesAEditer for the éditables grid, plus a reset of ForcerTris
            // to false.
            ExtendedDataGrid grid;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                grid = xGridColonnesEditables;
            }
            else
            {
                grid = xGridColonnesMvtEditables;
            }

            if (grid.Columns.Count > 0)
            {
                grid.Columns.Clear();
                this.Module.lstColonneCourante.Clear();
                this.Module.ForcerTris = false;
                if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
                {
                    this.Module.ColonnesEditablesRightType = RightType.Disabled;
                    if (xGridColonnesAEditer.Columns.Count == 0)
                    {
                        this.Module.MsgAucuneColonneRightType = RightType.Read;
                    }
                }
                else
                {
                    this.Module.ColonnesMvtEditablesRightType = RightType.Disabled;
                    if (xGridColonnesMvtAEditer.Columns.Count == 0)
                    {
                        this.Module.MsgAucuneColonneMvtRightType = RightType.Read;
                    }
                }
            }
        }

        /// <summary>
        /// Définit les colonnes à afficher en fonction des tris dans les grids à éditer et éditables
        /// </summary>
        /// <returns></returns>
        private Boolean DefinirColonnesAImprimer(StockCst.TypeEditionAvanceeStockEnum onglet)
        {
            // This rebuilds lstColonnesAEditer from the given tab. First come the à éditer columns
            // in display order, then, if needed, an ArtCode column, then the éditables columns.
            // The first two groups count in cptCol and the last in cptColEditables.
            ExtendedDataGrid grid, gridEditable;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                grid = xGridColonnesAEditer;
                gridEditable = xGridColonnesEditables;
            }
            else
            {
                grid = xGridColonnesMvtAEditer;
                gridEditable = xGridColonnesMvtEditables;
            }
            int cptCol = 0;
            int cptColEditables = 0;
            this.Module.lstColonnesAEditer.Clear();

            #region ajout des colonnes saisies
            foreach (DataGridColumn d in grid.Columns.OrderBy(key => key.DisplayIndex))
            {
                if (d != null && d is ExtendedDataGridTextColumn && !string.IsNullOrEmpty(d.Header.ToString()))
                {
                    ImpressionStockAvanceColonneAEditer chp = new ImpressionStockAvanceColonneAEditer();
                    chp.NomColonne = ((ExtendedDataGridTextColumn)d).Name;
                    chp.LargeurColonne = Convert.ToInt32(d.ActualWidth);
                    chp.VisibiliteColonne = true;
                    // The print label comes from ChampAEditerLibelle, not from the table label
                    // used in the grid header. The data type also comes from the catalogue entry
                    // with the same code.
                    chp.LibelleColonne = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == chp.NomColonne).ChampAEditerLibelle;
                    chp.DataTypeColonne = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == chp.NomColonne).DataType;
                    this.Module.lstColonnesAEditer.Add(chp);
                    cptCol++;
                }
            }

            // Ajout de la colonne Code Article si produits sélectionnés
            if (this.Module.ImpressionOptions.TypeEditionAvanceeStock == StockCst.TypeEditionAvanceeStockEnum.Stock && this.Module.ProduitsKey != null && this.Module.ProduitsKey.Count > 0)
            {
                IEnumerable<ImpressionStockAvanceColonneAEditer> wListeColonne = this.Module.lstColonnesAEditer.Where(t => t.NomColonne == "ArtCode" || t.NomColonne == "ArtLibCourt" || t.NomColonne == "ArtLibLong");

                if (wListeColonne == null || (wListeColonne != null && !wListeColonne.Any()))
                {
                    ImpressionStockAvanceColonneAEditer chp = new ImpressionStockAvanceColonneAEditer();
                    chp.NomColonne = "ArtCode";
                    chp.LargeurColonne = 100;
                    chp.VisibiliteColonne = true;
                    chp.LibelleColonne = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == chp.NomColonne).ChampAEditerLibelle;
                    chp.DataTypeColonne = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == chp.NomColonne).DataType;
                    this.Module.lstColonnesAEditer.Add(chp);
                    // The added ArtCode counts as an à éditer column. With products selected, no à
                    // éditer column and one éditable column, the check below still passes.
                    cptCol++;
                }
            }
            
            // The éditables columns follow all the à éditer ones in lstColonnesAEditer, in their
            // own display order.
            foreach (DataGridColumn d in gridEditable.Columns.OrderBy(key => key.DisplayIndex))
            {
                if (d != null && d is ExtendedDataGridTextColumn && !string.IsNullOrEmpty(d.Header.ToString()))
                {
                    ImpressionStockAvanceColonneAEditer chp = new ImpressionStockAvanceColonneAEditer();
                    chp.NomColonne = ((ExtendedDataGridTextColumn)d).Name;
                    chp.LargeurColonne = Convert.ToInt32(d.ActualWidth);
                    chp.VisibiliteColonne = true;
                    chp.LibelleColonne = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == chp.NomColonne).ChampAEditerLibelle;
                    chp.DataTypeColonne = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == chp.NomColonne).DataType;
                    
                    this.Module.lstColonnesAEditer.Add(chp);
                    cptColEditables++;
                }
            }
            #endregion

            // The method succeeds only with at least one column in each group. For example, 2 à
            // éditer and 0 éditables shows SelectionnerAuMoins1ColAEditer and returns false, so
            // nothing is printed or exported.
            if (cptCol > 0 && cptColEditables > 0)
            {
                return true;
            }
            else
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.SelectionnerAuMoins1ColAEditer"));
                return false;
            }
        }

        /// <summary>
        /// Affichage de l'impression
        /// </summary>
        private void Imprimer()
        {
            // The date check comes first, so an inverted range stops the action before
            // lstColonnesAEditer is rebuilt.
            if (!this.VerifierDate())
            {
                DialogBox.ShowMessage("GestionCom.Stock.ImpressionStockAvanceeForm.DateIncoherente", MessageBoxButton.OK);
                return;
            }

            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;

            if (this.DefinirColonnesAImprimer(onglet))
            {
                // Module.Imprimer runs only after lstColonnesAEditer has been rebuilt for the
                // current tab.
                this.Module.Imprimer();
            }
        }

        /// <summary>
        /// Exporte les données sous Excel
        /// </summary>
        private void ExporterSousExcel()
        {
            // Same sequence as Imprimer: date check, then column rebuild, then the module's Excel
            // export.
            if (!this.VerifierDate())
            {
                DialogBox.ShowMessage("GestionCom.Stock.ImpressionStockAvanceeForm.DateIncoherente", MessageBoxButton.OK);
                return;
            }

            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;

            if (this.DefinirColonnesAImprimer(onglet))
            {
                this.Module.ExporterDonneesVersExcel();
            }
        }

        /// <summary>
        /// Exporte les données vers le presse papier
        /// </summary>
        private void ExporterVersPressePapier()
        {
            // Same sequence again; only the final module call differs, here the clipboard export.
            if (!this.VerifierDate())
            {
                DialogBox.ShowMessage("GestionCom.Stock.ImpressionStockAvanceeForm.DateIncoherente", MessageBoxButton.OK);
                return;
            }

            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;

            if (this.DefinirColonnesAImprimer(onglet))
            {
                this.Module.ExporterDonneesVersPressePapier();
            }
        }

        /// <summary>
        /// Supprimer une colonne à éditer ou editable - On ne récupère l'objet que lorsque l'event est déclenché
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            // This walks up the visual tree from the delete button in the column header template:
            // Button, StackPanel, ContentPresenter, then ContentControl, whose TemplatedParent is
            // the DataGridColumnHeader. The null checks only cover missing parents, because each
            // hard cast throws if the template layout differs.
            StackPanel StpPanel = (StackPanel)VisualTreeHelper.GetParent((sender as Button));
            if (StpPanel != null)
            {
                ContentPresenter ContentPres = (ContentPresenter)VisualTreeHelper.GetParent(StpPanel);
                if (ContentPres != null)
                {
                    // Objet directement appelant le Template du bouton
                    ContentControl Test = (ContentControl)VisualTreeHelper.GetParent(ContentPres);
                    if (Test != null)
                    {
                        // On appel le parent duquel on connait l'object comme appellant
                        DataGridColumnHeader Dg = (DataGridColumnHeader)Test.TemplatedParent;
                        if (Dg != null)
                        {
                            // supprimer la colonne
                            ExtendedDataGridTextColumn colonne = (ExtendedDataGridTextColumn)Dg.Column;
                            if (colonne != null)
                            {
                                // The catalogue's TypeColonne routes the removal: Editable goes to
                                // the éditables grid, and any other value goes to the à éditer
                                // grid of the current tab.
                                if (this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == colonne.Name).TypeColonne == StockCst.TypeColonneEditionAvanceeStockEnum.Editable)
                                {
                                    this.SupprimerColonneEditable(colonne);
                                }
                                else
                                {
                                    this.SupprimerColonneAEditer(colonne);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Si le libellé de la colonne en édition n'est pas dans la liste des colonnes disponibles c'est le libellé d'origine que l'on affiche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xETBLibelleColonne_Initialized(object sender, EventArgs e)
        {
            // This uses the same walk up from the header text block to reach the column. The text
            // is then replaced by the catalogue's table label for the column's code.
            StackPanel StpPanel = (StackPanel)VisualTreeHelper.GetParent(sender as ExtendedTextBlock);

            if (StpPanel != null)
            {
                ContentPresenter ContentPres = (ContentPresenter)VisualTreeHelper.GetParent(StpPanel);
                if (ContentPres != null)
                {
                    // Objet directement appelant le Template du bouton
                    ContentControl Test = (ContentControl)VisualTreeHelper.GetParent(ContentPres);
                    if (Test != null)
                    {
                        // On appel le parent duquel on connait l'object comme appellant
                        DataGridColumnHeader Dg = (DataGridColumnHeader)Test.TemplatedParent;
                        if (Dg != null)
                        {
                            ExtendedDataGridTextColumn colonne = (ExtendedDataGridTextColumn)Dg.Column;
                            if (colonne != null)
                            {
                                (sender as ExtendedTextBlock).Text = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == colonne.Name).ChampAEditerLibelleTableau;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supprimer une colonne à éditer
        /// </summary>
        /// <param name="colonne">Supprimer une colonne de la grid des colonnes à éditer</param>
        private void SupprimerColonneAEditer(ExtendedDataGridTextColumn colonne)
        {
            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;
            ExtendedDataGrid grid;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                grid = xGridColonnesAEditer;
            }
            else
            {
                grid = xGridColonnesMvtAEditer;
            }

            // The header is reset to the catalogue label so that the Header comparison below
            // matches the grid column holding that label.
            colonne.Header = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == colonne.Name).ChampAEditerLibelleTableau;
            // on cherche la colonne dans la grid
            foreach (DataGridColumn cDg in grid.Columns)
            {
                if (cDg.Header == colonne.Header)
                {
                    // on supprime si celle ci est trouvée
                    grid.Columns.Remove(cDg);
                    // Only the first matching column is removed, then the loop stops. Removing
                    // inside the foreach is followed by break, so the enumeration does not
                    // continue over the modified collection.
                    this.Module.lstColonneCourante.Remove(this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == colonne.Name).ChampAEditerCode);
                    break;
                }
            }

            // When the last column goes, this grid's flag is Disabled. The message returns only if
            // the other grid of the same tab is also empty.
            if (grid.Columns.Count == 0)
            {
                if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
                {
                    this.Module.ColonnesAEditerRightType = RightType.Disabled;
                    if (xGridColonnesEditables.Columns.Count == 0)
                    {
                        this.Module.MsgAucuneColonneRightType = RightType.Read;
                    }
                }
                else
                {
                    this.Module.ColonnesMvtAEditerRightType = RightType.Disabled;
                    if (xGridColonnesMvtEditables.Columns.Count == 0)
                    {
                        this.Module.MsgAucuneColonneMvtRightType = RightType.Read;
                    }
                }
            }
        }

        /// <summary>
        /// Supprimer une colonne éditable
        /// </summary>
        /// <param name="colonne">Supprimer une colonne de la grid des colonnes éditables</param>
        private void SupprimerColonneEditable(ExtendedDataGridTextColumn colonne)
        {
            StockCst.TypeEditionAvanceeStockEnum onglet = this.Module.ImpressionOptions.TypeEditionAvanceeStock;
            ExtendedDataGrid grid;

            if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
            {
                grid = xGridColonnesEditables;
            }
            else
            {
                grid = xGridColonnesMvtEditables;
            }

            // This is the same removal as for à éditer columns, with extra handling of ForcerTris
            // for the stock opening and closing movement columns.
            colonne.Header = this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == colonne.Name).ChampAEditerLibelleTableau;
            // on cherche la colonne dans la grid
            foreach (DataGridColumn cDg in grid.Columns)
            {
                if (cDg.Header == colonne.Header)
                {
                    // on supprime si celle ci est trouvée
                    grid.Columns.Remove(cDg);
                    this.Module.lstColonneCourante.Remove(this.Module.lstCompleteChampsAEditer.Find(lst => lst.ChampAEditerCode == colonne.Name).ChampAEditerCode);
                    // Any other column just stops the search here. For StockDebutMvt, StockFinMvt
                    // and their LAP variants, the code goes on to decide whether to reset
                    // ForcerTris.
                    if (colonne.Name != "StockDebutMvt" && colonne.Name != "StockFinMvt" && colonne.Name != "StockDebutMvtLAP" && colonne.Name != "StockFinMvtLAP")
                    {
                        break;
                    }
                    
                    // Si une colonne Stock_Fin ou Stock_Debut en nature sont prises, on ne desactive pas le tri
                    if (this.Module.lstColonneCourante.Find(lst => lst == "StockFinMvt" || lst == "StockDebutMvt" || lst == "StockFinMvtLAP" || lst == "StockDebutMvtLAP") != null)
                    {
                        break;
                    }
                    this.Module.ForcerTris = false;
                    break;
                }
            }

            // The rights update after removal matches the one in SupprimerColonneAEditer, using
            // the éditables flags.
            if (grid.Columns.Count == 0)
            {
                if (onglet == StockCst.TypeEditionAvanceeStockEnum.Stock)
                {
                    this.Module.ColonnesEditablesRightType = RightType.Disabled;
                    if (xGridColonnesAEditer.Columns.Count == 0)
                    {
                        this.Module.MsgAucuneColonneRightType = RightType.Read;
                    }
                }
                else
                {
                    this.Module.ColonnesMvtEditablesRightType = RightType.Disabled;
                    if (xGridColonnesMvtAEditer.Columns.Count == 0)
                    {
                        this.Module.MsgAucuneColonneMvtRightType = RightType.Read;
                    }
                }
            }
        }

        #endregion

        #region Verif de la date
        /// <summary>
        /// Vérification des dates DateDebut & DateFin
        /// </summary>
        private bool VerifierDate()
        {
            // The range counts as valid unless both dates are set and DateFin is before DateDebut.
            // Equal dates pass, and a missing ImpressionCritereFiltre also returns true.
            bool dateDebutInfFin = true;

            if (this.Module.ImpressionCritereFiltre != null)
            {
                if (this.Module.ImpressionCritereFiltre.DateDebut != null && this.Module.ImpressionCritereFiltre.DateFin != null && this.Module.ImpressionCritereFiltre.DateFin < this.Module.ImpressionCritereFiltre.DateDebut)
                {
                    dateDebutInfFin = false;
                }
            }

            return dateDebutInfFin;
        }

        #endregion

        #region ConfigURE CHECKBOX Option Affichage - Proxy


        private void xLkProduits_Commited(object sender, EventArgs e)
        {
            // Committing the stock lookup with at least one product turns AfficherArtNonVisibles
            // on. With zero products the option keeps its previous value and is not turned back
            // off.
            if (sender is Lanlavik.Windows.Controls.Lookup && (sender as Lanlavik.Windows.Controls.Lookup).SelectedKeys.Count > 0)
            {
                this.Module.ImpressionOptions.AfficherArtNonVisibles = true;
            }
        }
        private void xLkProduitsMvt_Commited(object sender, EventArgs e)
        {
            // Same rule for the movements lookup: selected products force non-visible articles to
            // be shown, and an empty selection changes nothing.
            if (sender is Lanlavik.Windows.Controls.Lookup && (sender as Lanlavik.Windows.Controls.Lookup).SelectedKeys.Count > 0)
            {
                this.Module.ImpressionOptions.AfficherArtNonVisibles = true;
            }
        }




        #endregion
        #endregion
    }

}
