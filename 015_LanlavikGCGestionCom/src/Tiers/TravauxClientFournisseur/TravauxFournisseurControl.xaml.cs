/*
 * Code-behind for a WPF control that shows two supplier grids, a main list and a temporary list,
 * whose DataContext is a module seen through two interfaces. On its first Loaded, the control
 * registers itself with the module and subscribes to the module's format-state events. This lets
 * the module read the column layout from the main grid and push a layout to both grids. A
 * double-click on either grid opens the supplier form for the current item of the selected tab,
 * and a column reorder marks the visual filter as edited. The remaining public methods export,
 * copy, print or select all on one grid each.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
	/// <summary>
	/// Interaction logic for TravauxFournisseurControl.xaml
	/// </summary>
	public partial class TravauxFournisseurControl : ControlAvecEtatFenetreBase, ITravauxClientFournisseur
	{
		/// <summary>
		/// Module and TravauxModule are two casts of the same DataContext: each throws if the
		/// context lacks that interface, and each yields null when DataContext is null.
		/// </summary>
		public ISaisieAvecFiltreSurColonnesDynamiquesModule Module
		{
			get
			{
				return (ISaisieAvecFiltreSurColonnesDynamiquesModule)DataContext;
			}
		}

		public ITravauxClientFournisseurModule TravauxModule
		{
			get
			{
				return (ITravauxClientFournisseurModule)DataContext;
			}
		}

		public TravauxFournisseurControl()
		{
			// Loaded is hooked before InitializeComponent, but the grid hooks come after it
			// because the named grid fields are only assigned inside InitializeComponent.
			this.Loaded += new RoutedEventHandler(TravauxFournisseurControl_Loaded);
			InitializeComponent();

			// Both grids share one double-click handler and one reorder handler; the handlers read
			// the module's state rather than the sender, so they need not tell the grids apart.
			xListeFournisseur.xExtendedDataGrid.MouseDoubleClick += new MouseButtonEventHandler(XExtendedDataGrid_MouseDoubleClick);
			xListeFournisseurTemporaire.xExtendedDataGrid.MouseDoubleClick += new MouseButtonEventHandler(XExtendedDataGrid_MouseDoubleClick);

			xListeFournisseur.xExtendedDataGrid.ColumnReordered += new EventHandler<Microsoft.Windows.Controls.DataGridColumnEventArgs>(XExtendedDataGrid_ColumnReordered);
			xListeFournisseurTemporaire.xExtendedDataGrid.ColumnReordered += new EventHandler<Microsoft.Windows.Controls.DataGridColumnEventArgs>(XExtendedDataGrid_ColumnReordered);
		}

		private void TravauxFournisseurControl_Loaded(object sender, RoutedEventArgs e)
		{
			// The module's back-reference doubles as a run-once flag: Loaded can fire again when
			// the control re-enters the visual tree, and without this check the handlers below
			// would be subscribed twice.
			if (TravauxModule.ITravauxClientFournisseur == null)
			{
				if (TravauxModule.AfficherRapportMigrationAction != null)
					TravauxModule.AfficherRapportMigrationAction();

				TravauxModule.ITravauxClientFournisseur = this;

				Module.ChargerColonnesDynamiquesFormatState += new EventHandler<ColonnesDynamiquesFormatStateEventArgs>(Module_ChargerColonnesDynamiquesFormatState);
				Module.AppliquerColonnesDynamiquesFormatState += new EventHandler<ColonnesDynamiquesFormatStateEventArgs>(Module_AppliquerColonnesDynamiquesFormatState);

				// A cached layout is restored on the main grid only, and the default sort is
				// applied after it.
				if (Module.CacheColonnesDynamiquesFormatState != null)
				{
					xListeFournisseur.AppliquerFormatState(Module.CacheColonnesDynamiquesFormatState);
				}

				Module.AppliquerColonnesDynamiquesSortDescriptionParDefaut();
			}
		}

		private void Module_ChargerColonnesDynamiquesFormatState(object sender, ColonnesDynamiquesFormatStateEventArgs e)
		{
			// The module pulls the layout from the main grid alone, while the apply handler below
			// pushes one layout to both grids so they stay alike.
			e.FormatState = xListeFournisseur.DonnerColonnesDynamiquesFormatState();
		}

		private void Module_AppliquerColonnesDynamiquesFormatState(object sender, ColonnesDynamiquesFormatStateEventArgs e)
		{
			xListeFournisseur.AppliquerFormatState(e.FormatState);
			xListeFournisseurTemporaire.AppliquerFormatState(e.FormatState);
		}

		#region Evenements liés au selection des fournisseurs

		private void XExtendedDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			var param = new ParamClientFournisseurUI();
			TravauxFournisseurModule leModule = (TravauxFournisseurModule)DataContext;

			if (leModule != null)
			{
				// A double-click when the active list has no current item opens nothing.
				if (leModule.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste
						? leModule.Items.CurrentItem == null
						: leModule.ItemsTravail.CurrentItem == null)
					return;

				// With the Liste tab selected the code comes from Items.CurrentItem, otherwise
				// from ItemsTravail.CurrentItem; it is the only value set on the parameters before
				// the form is shown.
				param.CodeTiers = leModule.OngletSelectionne == OngletSelectionneTravauxTiersEnum.Liste 
									? leModule.Items.CurrentItem.Code 
									: leModule.ItemsTravail.CurrentItem.Code;

				SaisieFournisseurFormProxy.Instance.Show(param);
			}
		}

		#endregion

		#region Modification des tris des colonnes

		private void XExtendedDataGrid_ColumnReordered(object sender, Microsoft.Windows.Controls.DataGridColumnEventArgs e)
		{
			TravauxFournisseurModule lModule = (TravauxFournisseurModule)DataContext;

			// Reordering a column sets the filter manager's edited flag, the same flag that filter
			// edits use.
			if (lModule != null)
				lModule.FiltreVisuelManagerModule.EstEditeFiltre = true;
		}

		#endregion

		#region Export des données sélectionnées vers Excel / Presse papier

		public bool ExporterContenuGrilleDansExcelCanExecute
		{
			get
			{
				// Only the main grid and its ItemsSource are checked, whichever list is later
				// exported.
				return OfficeHelper.PasteInExcelCanExecute(this, xListeFournisseur.xExtendedDataGrid, xListeFournisseur.xExtendedDataGrid.ItemsSource);
			}
		}

		public void ExporterContenuGrilleListeTiersDansExcel()
		{
			GCOfficeHelper.ExporterVersExcel(xListeFournisseur.xExtendedDataGrid);
		}

		public void ExporterContenuGrilleListeTiersTemporaireDansExcel()
		{
			GCOfficeHelper.ExporterVersExcel(xListeFournisseurTemporaire.xExtendedDataGrid);
		}

		public void CopierSelectionGrilleListeTiersDansPressePapiers()
		{
			ClipboardCopyHelper.CopyAll(xListeFournisseur.xExtendedDataGrid);
		}

		public void CopierSelectionGrilleListeTiersTemporaireDansPressePapiers()
		{
			ClipboardCopyHelper.CopyAll(xListeFournisseurTemporaire.xExtendedDataGrid);
		}

		#endregion

		#region Impression

		public void ImprimerGrilleListeTiers(bool itemSelectionneEstLigneCourante)
		{
			// Both print methods use the same title resource and pass their flag straight to
			// PrintGrid; the printer object is disposed as soon as PrintGrid returns.
			using (var lPrint = new ImpressionExtendedDataGrid())
				lPrint.PrintGrid(xListeFournisseur.xExtendedDataGrid, ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.ListeFournisseurs"), true, itemSelectionneEstLigneCourante);
		}

		public void ImprimerGrilleListeTiersTemporaire(bool itemSelectionneEstLigneCourante)
		{
			using (var lPrint = new ImpressionExtendedDataGrid())
				lPrint.PrintGrid(xListeFournisseurTemporaire.xExtendedDataGrid, ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.ListeFournisseurs"), true, itemSelectionneEstLigneCourante);
		}

		#endregion

		#region Sélection d'éléments

		public void SelectionnerTousItems()
		{
			xListeFournisseur.xExtendedDataGrid.SelectedAllCommand.Execute(null);
		}

		public void SelectionnerTousItemsTemporaires()
		{
			xListeFournisseurTemporaire.xExtendedDataGrid.SelectedAllCommand.Execute(null);
		}

		#endregion
	}
}
