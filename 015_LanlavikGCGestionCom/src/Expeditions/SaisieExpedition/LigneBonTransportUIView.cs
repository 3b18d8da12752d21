using System;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
	// inside the namespace: the namespaces IW and Lanlavik.GC.IP hide these aliases at file level
	using IP = Lanlavik.GC;
	using IW = Lanlavik.Windows;
	public class LigneBonTransportUIView : Lanlavik.Windows.Data.EntityViewBase<LigneBonTransportUI>
	{
		///<summary>Initializes a new instance of LigneBonTransportUIView.</summary>
		public LigneBonTransportUIView()
		{
		}
		// Private property ParamQuantiteUIService
		private Lanlavik.GC.Common.ParamQuantiteUIService ParamQuantiteUIService
		{
			get
			{
				if(this.Module != null)
				return ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.Common.ParamQuantiteUIService>(Lanlavik.GC.Common.ParamQuantiteUIService.DefaultDescription);
				else
				return (Lanlavik.GC.Common.ParamQuantiteUIService)null;
			}
		}
		
		// Private readonly property ParamQuantite
		private Lanlavik.GC.Common.ParamQuantite ParamQuantite
		{
			get
			{
				if(this.Module != null)
				{
					Lanlavik.Data.BusinessResult businessResult;
					Lanlavik.GC.Common.ParamQuantite returnValue = ParamQuantiteUIService.DonnerElement(out businessResult);
					this.ThrowBusinessResult(businessResult);
					return returnValue;
				}
				else
				return (Lanlavik.GC.Common.ParamQuantite)null;
			}
		}
		// Property Quantite
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Double> QuantiteProperty = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Double>("Quantite");
		public System.Double Quantite
		{
			get 
			{
				return this.GetValue<System.Double>(QuantiteProperty);
			}
			set 
			{
				this.SetValue<System.Double>(QuantiteProperty, value);
			}
		}
		
		// Property QuantiteFormat
		[Lanlavik.Data.DependOn("Quantite")]
		public System.String QuantiteFormat
		{
			get 
			{
				System.Double value = this.GetValue<System.Double>(QuantiteProperty);
				return value.ToString(Lanlavik.GC.Common.StringFormatHelperGC.FormatTextQuantite(this.ParamQuantite.Quantite1, true), System.Globalization.CultureInfo.CurrentUICulture);
			}
		}
		
		
		// Property NbColis
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Int32> NbColisProperty = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Int32>("NbColis");
		public System.Int32 NbColis
		{
			get 
			{
				return this.GetValue<System.Int32>(NbColisProperty);
			}
			set 
			{
				this.SetValue<System.Int32>(NbColisProperty, value);
			}
		}
		// Property PoidsBrut
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal> PoidsBrutProperty = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal>("PoidsBrut");
		public System.Decimal PoidsBrut
		{
			get 
			{
				return this.GetValue<System.Decimal>(PoidsBrutProperty);
			}
			set 
			{
				this.SetValue<System.Decimal>(PoidsBrutProperty, value);
			}
		}
		// Property PoidsNet
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal> PoidsNetProperty = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal>("PoidsNet");
		public System.Decimal PoidsNet
		{
			get 
			{
				return this.GetValue<System.Decimal>(PoidsNetProperty);
			}
			set 
			{
				this.SetValue<System.Decimal>(PoidsNetProperty, value);
			}
		}
		// Property Equivalent75
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal> Equivalent75Property = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal>("Equivalent75");
		public System.Decimal Equivalent75
		{
			get 
			{
				return this.GetValue<System.Decimal>(Equivalent75Property);
			}
			set 
			{
				this.SetValue<System.Decimal>(Equivalent75Property, value);
			}
		}
		
		// Property Equivalent75Format
		[Lanlavik.Data.DependOn("Equivalent75")]
		public System.String Equivalent75Format
		{
			get 
			{
				System.Decimal value = this.GetValue<System.Decimal>(Equivalent75Property);
				return value.ToString(Lanlavik.GC.Common.StringFormatHelperGC.FormatTextQuantite(this.ParamQuantite.Quantite1, true), System.Globalization.CultureInfo.CurrentUICulture);
			}
		}
		
		
		// Property Volume
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal> VolumeProperty = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal>("Volume");
		public System.Decimal Volume
		{
			get 
			{
				return this.GetValue<System.Decimal>(VolumeProperty);
			}
			set 
			{
				this.SetValue<System.Decimal>(VolumeProperty, value);
			}
		}
		
		// Property VolumeFormat
		[Lanlavik.Data.DependOn("Volume")]
		public System.String VolumeFormat
		{
			get 
			{
				System.Decimal value = this.GetValue<System.Decimal>(VolumeProperty);
				return value.ToString(Lanlavik.GC.Common.StringFormatHelperGC.FormatTextQuantite(this.ParamQuantite.Quantite1, true), System.Globalization.CultureInfo.CurrentUICulture);
			}
		}
		
		
		// Property NbPalettes
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Int32> NbPalettesProperty = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Int32>("NbPalettes");
		public System.Int32 NbPalettes
		{
			get 
			{
				return this.GetValue<System.Int32>(NbPalettesProperty);
			}
			set 
			{
				this.SetValue<System.Int32>(NbPalettesProperty, value);
			}
		}
		// Property QtTransporteur
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Double> QtTransporteurProperty = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Double>("QtTransporteur");
		public System.Double QtTransporteur
		{
			get 
			{
				return this.GetValue<System.Double>(QtTransporteurProperty);
			}
			set 
			{
				this.SetValue<System.Double>(QtTransporteurProperty, value);
			}
		}
		
		// Property PoidsTotal
		public static readonly IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal> PoidsTotalProperty = 
			new IW.Data.Internal.ViewBase<LigneBonTransportUI>.ViewValueProperty<LigneBonTransportUIView, System.Decimal>("PoidsTotal");
		public System.Decimal PoidsTotal
		{
			get 
			{
				return this.GetValue<System.Decimal>(PoidsTotalProperty);
			}
			set 
			{
				this.SetValue<System.Decimal>(PoidsTotalProperty, value);
			}
		}
		
		// Property Transporteur
		[Lanlavik.Data.DependOn("TransporteurId")]
		public System.String Transporteur
		{
			get 
			{
				Lanlavik.Data.BusinessResult businessResult;
				
				IP.GestionCom.Tiers.Transporteur transporteur = ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<IP.GestionCom.Tiers.TransporteurUIService>(IP.GestionCom.Tiers.TransporteurUIService.DefaultDescription).DonnerElement(this.TransporteurId, out businessResult);
				
				if(transporteur != null)
				return transporteur.Code;
				else
				return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletDocumentControl.LibelleGroupePasDeTransporteur");
			}
		}
		
		// Property TransporteurNom
		[Lanlavik.Data.DependOn("TransporteurId")]
		public System.String TransporteurNom
		{
			get 
			{
				Lanlavik.Data.BusinessResult businessResult;
				
				IP.GestionCom.Tiers.Transporteur transporteur = ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<IP.GestionCom.Tiers.TransporteurUIService>(IP.GestionCom.Tiers.TransporteurUIService.DefaultDescription).DonnerElement(this.TransporteurId, out businessResult);
				
				if(transporteur != null)
				{
					if (transporteur.Entreprise.Description.TypeEntreprise != Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.AutrePersonne)
					return transporteur.Entreprise.Description.Denomination;
					else
					return transporteur.Entreprise.Description.Nom;
				}
				
				else
				return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletDocumentControl.LibelleGroupePasDeTransporteur");
			}
		}
		
		// Property LibGroupTranspBonTransport
		[Lanlavik.Data.DependOn("TransporteurId")]
		public System.String LibGroupTranspBonTransport
		{
			get 
			{
				Lanlavik.Data.BusinessResult businessResult;
				
				IP.GestionCom.Tiers.Transporteur transporteur = ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<IP.GestionCom.Tiers.TransporteurUIService>(IP.GestionCom.Tiers.TransporteurUIService.DefaultDescription).DonnerElement(this.TransporteurId, out businessResult);
				
				if(transporteur != null)
				{
					if (transporteur.Entreprise.Description.TypeEntreprise != Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.AutrePersonne)
					return String.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0} {1}", transporteur.Code, transporteur.Entreprise.Description.Denomination);
					else
					return String.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0} {1}", transporteur.Code, transporteur.Entreprise.Description.Nom);
				}
				
				else
				return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletDocumentControl.LibelleGroupePasDeTransporteur");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<LigneBonTransportUI, LigneBonTransportUIView> LigneBonTransportUIViewInstance = 
			new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<LigneBonTransportUI, LigneBonTransportUIView>();
		// Property TransporteurId
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LigneBonTransportUI, LigneBonTransportUIView, System.Guid> TransporteurIdProperty = 
			new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LigneBonTransportUI, LigneBonTransportUIView, System.Guid>("TransporteurId");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid TransporteurId
		{
			get 
			{
				return this.GetValue<System.Guid>(LigneBonTransportUIView.TransporteurIdProperty);
			}
			set 
			{
				this.SetValue<System.Guid>(LigneBonTransportUIView.TransporteurIdProperty, value);
			}
		}
	}
}
