/*
 * Code-behind for a UI control whose click handler prints the data grid xDgDetails through a
 * report helper.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Reporting.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Interaction logic for EnvoiProduitsCodeOnLineControl.xaml
    /// </summary>
    public partial class EnvoiProduitsCodeOnLineControl : UIControl
	{
        public EnvoiProduitsCodeOnLineControl()
            : base()
		{
			this.InitializeComponent();
		}

        private void Imprimer_Click(object sender, RoutedEventArgs e)
        {
            // Only the grid is passed; the other three arguments are left null.
            ExtendedDataGridReportHelper.Print(xDgDetails, null, null, null);
        }
    }
}
