#region Utilisations
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GlobalResources;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.GC.GestionCom.Messages;
using Lanlavik.GC.GestionCom.Expeditions;
using Tools.IP.GC;
#endregion

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Formulaire de saisie des paramétres des expéditions.
	/// </summary>
	public partial class SaisieParamExpedForm : UIFormGC
	{
		#region Initialisations
		private void InitializeModule()
		{
			this.Module = new SaisieParamExpedModule();
		}
		#endregion

		#region Propriétés
		/// <summary>
		/// Module principal de l'écran de saisie des paramètres des expéditions.
		/// </summary>
		public SaisieParamExpedModule Module
		{
			get
			{
				// Hard cast: throws if InternalModule was set to another module type through the
				// base class.
				return (SaisieParamExpedModule)this.InternalModule;
			}
			set
			{
				this.InternalModule = value;
			}
		}

		#endregion

		#region Constructeur
		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public SaisieParamExpedForm()
		{
			InitializeComponent();
			// The module is created after InitializeComponent, so the named controls already exist
			// when it is attached; the Module getter casts InternalModule and is only meaningful
			// once this has run.
			this.InitializeModule();
		}

		#endregion

	}
}
