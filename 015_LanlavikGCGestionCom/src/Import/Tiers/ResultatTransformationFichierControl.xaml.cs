/*
 * Shows file transformation results in a grid that builds its own columns; each generated column
 * is set to read-only and the _Guid_ column is collapsed out of view.
 */
namespace Lanlavik.GC.GestionCom.Import.Tiers
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Lanlavik.Progiciel.Windows;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Rights;
	using Lanlavik.GC.GestionCom.Import;
	
	public partial class ResultatTransformationFichierControl : UIControl
	{
		public ResultatTransformationFichierControl()
		{
			InitializeComponent();
			
			this.XDataGridResultatTransformationFichierSource.AutoGeneratingColumn += new EventHandler<Microsoft.Windows.Controls.DataGridAutoGeneratingColumnEventArgs>(XDataGridResultatTransformationFichierSource_AutoGeneratingColumn);			
			
		}	
		
		private void XDataGridResultatTransformationFichierSource_AutoGeneratingColumn(object sender, Microsoft.Windows.Controls.DataGridAutoGeneratingColumnEventArgs e)
		{
			e.Column.IsReadOnly = true;
			
			// The header is compared with Object.Equals, so only a column whose header is exactly
			// the string _Guid_ is hidden.
			if (Object.Equals(e.Column.Header, "_Guid_"))
				e.Column.Visibility = Visibility.Collapsed;
		}
		
		
	}
}
