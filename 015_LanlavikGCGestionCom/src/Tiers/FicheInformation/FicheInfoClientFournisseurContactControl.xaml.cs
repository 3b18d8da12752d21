using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common.Tiers.FicheInformation;
using IsaWin = Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Framework.ExtensionMethods;
using Microsoft.Win32;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Logique d'interaction pour FicheInfoClientFournisseurContactControl.xaml
	/// </summary>
	public partial class FicheInfoClientFournisseurContactControl : IsaWin.UIControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FicheInfoClientFournisseurContactControl" /> class.
		/// </summary>
		public FicheInfoClientFournisseurContactControl()
		{
			// InitializeComponent loads the XAML and assigns the named grid, columns and button;
			// those fields stay null until it runs, so code touching them must follow this call.
			InitializeComponent();
		}
	}
}
