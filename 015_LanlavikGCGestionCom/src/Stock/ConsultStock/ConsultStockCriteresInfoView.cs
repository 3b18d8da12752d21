namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using System;
	using System.CodeDom.Compiler;
	
	
	public class ConsultStockCriteresInfoView : EntityViewBase<ConsultStockCriteresInfo>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView> ConsultStockCriteresInfoViewInstance;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>> ProduitIdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>> CondiIdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>> FamPdtIdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>> MillesimeIdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>> CuveeIdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>> EmballageIdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>> LotIdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac1Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac2Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac3Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac4Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac5Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac6Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac7Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac8Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> Carac9Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, ConsultStockTypeProduit> ConsultStockTypeProduitProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> CouleurIdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string> UniteStockIdProperty;
		
		static ConsultStockCriteresInfoView()
		{
			ConsultStockCriteresInfoViewInstance = new EntityInstanceProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView>();
			ProduitIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>>("ProduitId");
			CondiIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>>("CondiId");
			FamPdtIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>>("FamPdtId");
			MillesimeIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>>("MillesimeId");
			CuveeIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>>("CuveeId");
			EmballageIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>>("EmballageId");
			LotIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, Nullable<System.Guid>>("LotId");
			Carac1Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac1");
			Carac2Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac2");
			Carac3Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac3");
			Carac4Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac4");
			Carac5Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac5");
			Carac6Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac6");
			Carac7Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac7");
			Carac8Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac8");
			Carac9Property = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("Carac9");
			ConsultStockTypeProduitProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, ConsultStockTypeProduit>("ConsultStockTypeProduit");
			CouleurIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("CouleurId");
			UniteStockIdProperty = new EntityValueProperty<ConsultStockCriteresInfo, ConsultStockCriteresInfoView, string>("UniteStockId");
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Guid> ProduitId
		{
			get
			{
				return this.GetValue<Nullable<System.Guid>>(ProduitIdProperty);
			}
			set
			{
				this.SetValue<Nullable<System.Guid>>(ProduitIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Guid> CondiId
		{
			get
			{
				return this.GetValue<Nullable<System.Guid>>(CondiIdProperty);
			}
			set
			{
				this.SetValue<Nullable<System.Guid>>(CondiIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Guid> FamPdtId
		{
			get
			{
				return this.GetValue<Nullable<System.Guid>>(FamPdtIdProperty);
			}
			set
			{
				this.SetValue<Nullable<System.Guid>>(FamPdtIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Guid> MillesimeId
		{
			get
			{
				return this.GetValue<Nullable<System.Guid>>(MillesimeIdProperty);
			}
			set
			{
				this.SetValue<Nullable<System.Guid>>(MillesimeIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Guid> CuveeId
		{
			get
			{
				return this.GetValue<Nullable<System.Guid>>(CuveeIdProperty);
			}
			set
			{
				this.SetValue<Nullable<System.Guid>>(CuveeIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Guid> EmballageId
		{
			get
			{
				return this.GetValue<Nullable<System.Guid>>(EmballageIdProperty);
			}
			set
			{
				this.SetValue<Nullable<System.Guid>>(EmballageIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<System.Guid> LotId
		{
			get
			{
				return this.GetValue<Nullable<System.Guid>>(LotIdProperty);
			}
			set
			{
				this.SetValue<Nullable<System.Guid>>(LotIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac1
		{
			get
			{
				return this.GetValue<string>(Carac1Property);
			}
			set
			{
				this.SetValue<string>(Carac1Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac2
		{
			get
			{
				return this.GetValue<string>(Carac2Property);
			}
			set
			{
				this.SetValue<string>(Carac2Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac3
		{
			get
			{
				return this.GetValue<string>(Carac3Property);
			}
			set
			{
				this.SetValue<string>(Carac3Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac4
		{
			get
			{
				return this.GetValue<string>(Carac4Property);
			}
			set
			{
				this.SetValue<string>(Carac4Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac5
		{
			get
			{
				return this.GetValue<string>(Carac5Property);
			}
			set
			{
				this.SetValue<string>(Carac5Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac6
		{
			get
			{
				return this.GetValue<string>(Carac6Property);
			}
			set
			{
				this.SetValue<string>(Carac6Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac7
		{
			get
			{
				return this.GetValue<string>(Carac7Property);
			}
			set
			{
				this.SetValue<string>(Carac7Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac8
		{
			get
			{
				return this.GetValue<string>(Carac8Property);
			}
			set
			{
				this.SetValue<string>(Carac8Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Carac9
		{
			get
			{
				return this.GetValue<string>(Carac9Property);
			}
			set
			{
				this.SetValue<string>(Carac9Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ConsultStockTypeProduit ConsultStockTypeProduit
		{
			get
			{
				return this.GetValue<ConsultStockTypeProduit>(ConsultStockTypeProduitProperty);
			}
			set
			{
				this.SetValue<ConsultStockTypeProduit>(ConsultStockTypeProduitProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CouleurId
		{
			get
			{
				return this.GetValue<string>(CouleurIdProperty);
			}
			set
			{
				this.SetValue<string>(CouleurIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string UniteStockId
		{
			get
			{
				return this.GetValue<string>(UniteStockIdProperty);
			}
			set
			{
				this.SetValue<string>(UniteStockIdProperty, value);
			}
		}
	}
}
