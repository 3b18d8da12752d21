/*
 * Hosts a screen whose module is created through UIModuleFactory in the constructor. Parameter
 * changes carrying a Recolte are passed to the module's InitialiserContexte, and any other
 * parameter is ignored.
 */
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Interaction logic for SaisieRegulVCIForm.xaml
	/// </summary>
	public partial class SaisieRegulVCIForm : Lanlavik.Progiciel.Windows.UIForm
	{
		private void InitializeModule()
		{
			base.InternalModule = UIModuleFactory.CreateModule<SaisieRegulVCIModule>();
		}

		/// <summary>
		/// Module associé à l'écran
		/// </summary>
		public new SaisieRegulVCIModule Module
		{
			get { return (SaisieRegulVCIModule)this.InternalModule; }
		}

		/// <summary>
		/// Constructeur de l'objet.
		/// </summary>
		public SaisieRegulVCIForm()
		{
			InitializeComponent();
			// The module is created before subscribing to ParamChanged, so Module is set before
			// any parameter reaches the handler.
			InitializeModule();
			ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieRegulVCIForm_ParamChanged);
		}


		void SaisieRegulVCIForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			if (e.Param is Recolte)
			{
				Module.InitialiserContexte(e.Param as Recolte);
			}
		}
	}
}
