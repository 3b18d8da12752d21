/*
 * Backs a WPF form whose logic lives in a SaisieOrdreFabricationModule. The constructor builds the
 * XAML controls, attaches the module and registers the form as the print/export target of the
 * module's navigation list. The form then serves that list's print, Excel and clipboard requests
 * from the xDgListeNavigation grid.
 */
using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Logique d'interaction pour SaisieOrdreFabricationForm.xaml
	/// </summary>
	public partial class SaisieOrdreFabricationForm : UIFormGC, IImpressionDataGrid
	{
		#region Initialize
		private void InitializeModule()
		{
			Module = new SaisieOrdreFabricationModule();
			// Runs EmballageLookup_Initialize whenever the lookup bound to xLkEmballage
			// initializes its parameters.
			EmballageLookupModule.LookupEvents[xLkEmballage].Initialize += EmballageLookup_Initialize;

		}
		void EmballageLookup_Initialize(object sender, InitializeLookupModuleEventArgs<EmballageLookupParam> e)
		{
			e.Params.ModeContenu = ContenuLookupEnum.CapaciteNominale;

			e.Params.QtColis = null;

		}
		#endregion ------------------------
		public SaisieOrdreFabricationModule Module
		{
			// The cast throws if InternalModule holds another module type.
			get { return (SaisieOrdreFabricationModule)InternalModule; }
			set { InternalModule = value; }
		}
		public SaisieOrdreFabricationForm()
		{
			InitializeComponent();
			// Must run before the next line, which reads Module and would otherwise dereference
			// null.
			InitializeModule();
			this.Module.Manager.ListeNavigation.ImpressionDataGrid = this;
		}

		#region Implementation IImpressionDataGrid

		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		public void ImprimerListeNavigation(string titre)
		{
			// The using block disposes the print helper once printing returns.
			using (ImpressionExtendedDataGrid impressionDataGrid = new ImpressionExtendedDataGrid())
			{
				impressionDataGrid.PrintGrid(xDgListeNavigation, titre);
			}
		}

		public void ExportExcelListeNavigation()
		{
			OfficeHelper.PasteInExcelExecute(this, xDgListeNavigation, xDgListeNavigation.ItemsSource);
		}

		public void ExportPressePapierListeNavigation()
		{
			ClipboardCopyHelper.CopyAll(this.xDgListeNavigation);
		}
		#endregion
	}
}
