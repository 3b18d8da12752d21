using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Interaction logic for SaisieDistillerieForm.xaml
	/// </summary>
	public partial class SaisieDistillerieForm : UIFormGC
	{
		private void InitializeModule()
		{
			base.InternalModule = UIModuleFactory.CreateModule<SaisieDistillerieModule>();
		}

		/// <summary>
		/// Obtient le module de gestion de l'écran.
		/// </summary>
		public new SaisieDistillerieModule Module
		{
			// Casts the base module; it always holds a SaisieDistillerieModule because
			// InitializeModule sets nothing else.
			get { return (SaisieDistillerieModule)base.InternalModule; }
		}

		/// <summary>
		/// Constructeur de l'écran.
		/// </summary>
		public SaisieDistillerieForm()
		{
			InitializeComponent();
			// The module is created after InitializeComponent, so the controls it binds to already
			// exist when it starts.
			InitializeModule();
		}
	}
}
