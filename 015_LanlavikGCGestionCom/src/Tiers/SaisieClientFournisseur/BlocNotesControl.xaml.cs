using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	/// <summary>
	/// Interaction logic for BlocNotesControl.xaml
	/// </summary>
	public partial class BlocNotesControl : UIControl
	{
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BlocNotesControl" />.
		/// </summary>
		public BlocNotesControl()
		{
			// This builds xGroupBoxBlocNotes from the XAML. The panel has no other code, so its
			// content comes only from the XAML and bindings.
			InitializeComponent();
		}
	}
}
