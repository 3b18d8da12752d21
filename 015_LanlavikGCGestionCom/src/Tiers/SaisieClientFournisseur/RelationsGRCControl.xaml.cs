using System;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	/// <summary>
	/// Interaction logic for RelationsGRCControl.xaml
	/// </summary>
	public partial class RelationsGRCControl : UIControl
	{
		#region Constructeur
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="RelationsGRCControl" />.
		/// </summary>
		public RelationsGRCControl()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Imprime la liste des relations G.R.C
		/// </summary>
		/// <param name="code">Le code client ou fournisseur</param>
		public void ImprimerListe(string code)
		{
			// The using block disposes the print helper even if PrintGrid throws.
			using (Common.ImpressionExtendedDataGrid impression = new Common.ImpressionExtendedDataGrid())
			{
				// A null or empty code prints nothing, because the code fills the print title.
				if (!string.IsNullOrEmpty(code))
					impression.PrintGrid(this.xDatagridRelations, ApplicationResources.Instance.GetString("GestionCom.Tiers.RelationsGRCControl.ListeRelationClients", code), true, false);
			}
		}

		/// <summary>
		/// Obtient une valeur indiquant si la liste des relations GRC peuvent être exporté dans le presse-papier ou Excel
		/// </summary>
		public bool ExporterContenuListeDansExcelCanExecute
		{
			// This checks the same grid and source that the export uses, so the command is enabled
			// only for what it would export.
			get { return OfficeHelper.PasteInExcelCanExecute(this, this.xDatagridRelations, this.xDatagridRelations.ItemsSource); }
		}

		/// <summary>
		/// Copie le contenu de la liste des relations dans un fichier Excel
		/// </summary>
		public void ExporterContenuListeDansExcel()
		{
			OfficeHelper.PasteInExcelExecute(this, this.xDatagridRelations, this.xDatagridRelations.ItemsSource);
		}

		/// <summary>
		/// Copie le contenu de la liste des relations dans le presse-papiers
		/// </summary>
		public void CopierListeDansPressePapiers()
		{
			Lanlavik.Windows.Data.ClipboardCopyHelper.CopyAll(this.xDatagridRelations);
		}

		/// <summary>
		/// Handles the DoubleClick event of the item in RelationsGRC control
		/// </summary>
		private void DoubleClicRelationsGRC(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// The cast throws if the grid's DataContext is not a ClientFournisseurUIView. The
			// entry opened is ListeRelationsGRC's current item, the same collection the grid
			// lists.
			var viewCliFour = (ClientFournisseurUIView) this.xDatagridRelations.DataContext;
			// A null DataContext means no record is bound, so the double-click does nothing.
			if (viewCliFour != null)
				ClientFournisseurUIView.ModifierRelation(viewCliFour.ListeRelationsGRC.CurrentItem.IdEvenement, viewCliFour);
		}
	}
}
