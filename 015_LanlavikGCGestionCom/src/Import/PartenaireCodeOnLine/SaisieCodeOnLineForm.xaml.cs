/*
 * Code-behind for a form that builds its XAML components and then creates a SaisieCodeOnLineModule
 * through the factory, storing it in InternalModule.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Windows;
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	public partial class SaisieCodeOnLineForm : UIForm
	{
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<SaisieCodeOnLineModule>();
		}

		public SaisieCodeOnLineModule Module
		{
			get
			{
				// The cast matches the type that InitializeModule stores.
				return (SaisieCodeOnLineModule)InternalModule;
			}
		}

		public SaisieCodeOnLineForm()
		{
			this.InitializeComponent();
			// The module is created after the components exist.
			this.InitializeModule();
		}
	}
}
