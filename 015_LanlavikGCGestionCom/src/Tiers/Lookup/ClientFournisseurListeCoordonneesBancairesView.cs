namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Windows.Data; 
	using System.Windows; 
	using System.Windows.Controls; 
	using Lanlavik.Windows.Lookups; 
	using Lanlavik.Data.PropertyDescription;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	/// <summary>
	/// Description of ClientFournisseurListeCoordonneesBancairesView.
	/// </summary>
	public class ClientFournisseurListeCoordonneesBancairesView : EntityViewBase<ClientFournisseurListeCoordonneesBancaires>
	{ 
  		#region Fields
  		#endregion
  		
  		#region Properties Descriptions
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesBancaires, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesBancairesView> ClientFournisseurListeCoordonneesBancairesViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesBancaires, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesBancairesView>();
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesBancaires, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesBancairesView, string> BicDefautProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesBancaires, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesBancairesView, string>("BicDefaut");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesBancaires, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesBancairesView, string> IbanDefautProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesBancaires, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesBancairesView, string>("IbanDefaut");
  		#endregion

  		#region Fields
  		#endregion
  		
  		#region Commands
  		#endregion

  		#region Properties
  		#endregion

  		#region Events Handlers
  		#endregion

  		#region Methods
  		#endregion
  		
  		#region Constructor
  		public ClientFournisseurListeCoordonneesBancairesView()
  		{
  		}
  		#endregion

		#region Accesseurs

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string BicDefaut
		{
			get
			{
				return base.GetValue<string>(BicDefautProperty);
			}
			set
			{
				base.SetValue<string>(BicDefautProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string IbanDefaut
		{
			get
			{
				return base.GetValue<string>(IbanDefautProperty);
			}
			set
			{
				base.SetValue<string>(IbanDefautProperty, value);
			}
		}
		#endregion
	}
}
