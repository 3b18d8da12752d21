/*
 * Lookup control for commercial actions: once loaded, it sets up a search box that matches the
 * typed text against Libelle, links that search to the grid, moves focus to the search box and
 * sorts the module's items by Code. A double-click on a grid row is passed to a shared helper that
 * handles selecting the current row.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC.Lookup
{
	/// <summary>
	/// Logique d'interaction pour ActionCommercialeListeLookupControl.xaml
	/// </summary>
	public partial class ActionCommercialeListeLookupControl : UIFormLookupContainerBase
	{
		/// <summary>
		/// Constructeur.
		/// </summary>
		public ActionCommercialeListeLookupControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Le module de lookup associé au control.
		/// </summary>
		public ActionCommercialeLookupModule LookupModule => DataContext as ActionCommercialeLookupModule;

		/// <summary>
		/// GEstion du double-clic.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void XGrille_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// The helper receives the event, the grid and this control, so the double-clicked row
			// is handled through the container.
			GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(e, xGrille, this);
		}

		/// <summary>
		/// Le control est chargé.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UIFormLookupControl_Loaded(object sender, RoutedEventArgs e)
		{
			SearchPlugin searchPlugin = new SearchPlugin();
			// Contains means the typed text can match anywhere in Libelle: "cli" matches "Relance
			// client" as well as "Client".
			searchPlugin.DefaultOperator = OperatorType.Contains;
			searchPlugin.AutoCompletion = true;
			searchPlugin.Orientation = SearchOrientation.Vertical;
			// Libelle is the only search column; it is the default and the user cannot pick
			// another.
			searchPlugin.ColumnDescriptions.Add(new QueryColumnDescription
			{
				Path = "Libelle",
				Index = 0,
				IsDefault = true,
				CanUserChoose = false
			});
			xSearchContol.AttachPlugin(searchPlugin);
			xSearchContol.AttachedDataGrid = xGrille;
			// Focus is queued at Loaded priority, so it runs after this handler returns rather
			// than inside it.
			Dispatcher.BeginInvoke(new Action(() =>
			{
				xSearchContol.Focus();
			}), DispatcherPriority.Loaded, new object[0]);
			// LookupModule is null unless DataContext is an ActionCommercialeLookupModule when
			// Loaded fires.
			LookupModule.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
		}
	}
}
