using Lanlavik.GC.Common.UIEntities;
using Lanlavik.Windows;

using System.Windows;
namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Interaction logic for FicheInformationFournisseurControl.xaml
	/// </summary>
    public partial class FicheInformationFournisseurControl : UIControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
        public FicheInformationFournisseurControl()
		{
			// Builds the supplier sheet, which has no unpaid-invoice or sales-statistics panels.
			this.InitializeComponent();            
		}       
	}
}
