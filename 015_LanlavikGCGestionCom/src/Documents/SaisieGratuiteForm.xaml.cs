/*
 * Code-behind for the free-item entry form: the constructor builds the XAML components first and
 * then creates the module, which the Module property stores in and reads back from InternalModule.
 */
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Documents
{
	public partial class SaisieGratuiteForm : UIFormGC
	{
		#region Properties

		private void InitializeModule()
		{
			Module = new SaisieGratuiteModule();
		}

		#endregion Properties

		/// <summary>
		/// Module de saisie des gratuités
		/// </summary>
		public SaisieGratuiteModule Module
		{
			get
			{
				return (SaisieGratuiteModule)InternalModule;
			}
			set
			{
				this.InternalModule = value;
			}
		}

		public SaisieGratuiteForm()
		{
			InitializeComponent();
			InitializeModule();
		}
	}
}
