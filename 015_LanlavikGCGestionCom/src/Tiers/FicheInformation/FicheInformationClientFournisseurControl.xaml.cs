using Lanlavik.Windows;

using System.Windows;
namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Interaction logic for FicheInformationClientFournisseurControl.xaml
	/// </summary>
	public partial class FicheInformationClientFournisseurControl : UIControl
	{
		/// <summary>
		/// Constructor
		/// </summary>		   
		public FicheInformationClientFournisseurControl()
		{
			// Builds the coordinates group: description, phone, e-mail button and sheet button.
			this.InitializeComponent();
		}       
	}
}
