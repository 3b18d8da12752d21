/*
 * Hosts a TravauxFournisseurModule. The form creates it through the factory during construction
 * and lets it save its filter before the form closes, which the module can cancel.
 */
namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using Lanlavik.GC.Common;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;

	public partial class TravauxFournisseurForm : UIFormGC
	{
		public TravauxFournisseurForm()
		    : base()
		{
		    this.FormatStateSaveMode = FormatStateSaveMode.VisualState;
			this.InitializeComponent();
			this.InitializeModule();
		}

		/// <summary>
		/// Mise à jour des filtres pour la fermeture
		/// </summary>
		public override void OnClosing(CancelEventArgs e)
		{
			// The module may set e.Cancel; the base closing logic runs only when it did not.
			this.Module.SauvegarderFiltre(e);
			if(!e.Cancel)
			{
                base.OnClosing(e);
			}
		}

		private void InitializeModule()
		{
			this.Module = UIModuleFactory.CreateModule<TravauxFournisseurModule>();
		}

		public TravauxFournisseurModule Module
		{
		    // The cast relies on InitializeModule having stored a TravauxFournisseurModule.
		    get { return (TravauxFournisseurModule)this.InternalModule; }
			set { this.InternalModule = value; }
		}
	}
}
