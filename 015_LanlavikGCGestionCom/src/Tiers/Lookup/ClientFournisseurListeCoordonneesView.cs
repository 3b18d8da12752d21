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
	/// Description of ClientFournisseurListeCoordonneesView.
	/// </summary>
	public class ClientFournisseurListeCoordonneesView : EntityViewBase<ClientFournisseurListeCoordonnees>
	{ 
  		#region Fields
  		#endregion
  		
  		#region Properties Descriptions
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonnees, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesView> ClientFournisseurListeCoordonneesViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonnees, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesView>();
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonnees, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesView, string> FaxProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonnees, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesView, string>("Fax");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonnees, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesView, string> SiteInternetProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonnees, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesView, string>("SiteInternet");
  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonnees, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesView, string> TelMobileProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonnees, Lanlavik.GC.GestionCom.Tiers.Lookup.ClientFournisseurListeCoordonneesView, string>("TelMobile");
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
  		public ClientFournisseurListeCoordonneesView()
  		{
  		}
  		#endregion

		#region Accesseurs

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Fax
		{
			get
			{
				return base.GetValue<string>(FaxProperty);
			}
			set
			{
				base.SetValue<string>(FaxProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string SiteInternet
		{
			get
			{
				return base.GetValue<string>(SiteInternetProperty);
			}
			set
			{
				base.SetValue<string>(SiteInternetProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TelMobile
		{
			get
			{
				return base.GetValue<string>(TelMobileProperty);
			}
			set
			{
				base.SetValue<string>(TelMobileProperty, value);
			}
		}
		#endregion
	}
}
