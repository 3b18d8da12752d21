using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement
{
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public partial class ConditionnementView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Produits.Conditionnement>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView> ConditionnementViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, bool?> AConsignerProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, bool?>("AConsigner");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, string>("Code");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, bool?> EstBibProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, bool?>("EstBib");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, System.Guid>("Id");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, string> LibCourtProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, string>("LibCourt");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, bool?> LogeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, bool?>("Loge");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, decimal?> PdsNetProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, decimal?>("PdsNet");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, decimal?> TareProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, decimal?>("Tare");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, string> UniteStockIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, string>("UniteStockId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, decimal?> VolumeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Produits.Conditionnement, ConditionnementView, decimal?>("Volume");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? AConsigner
		{
			get
			{
				return this.GetValue<bool?>(AConsignerProperty);
			}
			set
			{
				this.SetValue<bool?>(AConsignerProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			get
			{
				return this.GetValue<string>(CodeProperty);
			}
			set
			{
				this.SetValue<string>(CodeProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstBib
		{
			get
			{
				return this.GetValue<bool?>(EstBibProperty);
			}
			set
			{
				this.SetValue<bool?>(EstBibProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue<System.Guid>(IdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(IdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibCourt
		{
			get
			{
				return this.GetValue<string>(LibCourtProperty);
			}
			set
			{
				this.SetValue<string>(LibCourtProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? Loge
		{
			get
			{
				return this.GetValue<bool?>(LogeProperty);
			}
			set
			{
				this.SetValue<bool?>(LogeProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? PdsNet
		{
			get
			{
				return this.GetValue<decimal?>(PdsNetProperty);
			}
			set
			{
				this.SetValue<decimal?>(PdsNetProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? Tare
		{
			get
			{
				return this.GetValue<decimal?>(TareProperty);
			}
			set
			{
				this.SetValue<decimal?>(TareProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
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

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? Volume
		{
			get
			{
				return this.GetValue<decimal?>(VolumeProperty);
			}
			set
			{
				this.SetValue<decimal?>(VolumeProperty, value);
			}
		}
	}
}
