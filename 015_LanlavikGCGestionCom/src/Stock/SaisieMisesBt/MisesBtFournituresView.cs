using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Data;
using System.CodeDom.Compiler;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
	public class MisesBtFournituresView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView> MisesBtFournituresViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Guid>("Id");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Guid> ProduitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Guid>("ProduitId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Guid> DepotIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Guid>("DepotId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<System.Guid>> FournisseurIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<System.Guid>>("FournisseurId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, string> UniteStockIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, string>("UniteStockId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<double>> QtProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<double>>("Qt");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<double>> PmpaProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<double>>("Pmpa");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<System.Guid>> EmplacementIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<System.Guid>>("EmplacementId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<System.Guid>> LotIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<System.Guid>>("LotId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<double>> QtDispoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtFournitures, MisesBtFournituresView, System.Nullable<double>>("QtDispo");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return GetValue<System.Guid>(IdProperty); }
			set { SetValue<System.Guid>(IdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ProduitId
		{
			get { return GetValue<System.Guid>(ProduitIdProperty); }
			set { SetValue<System.Guid>(ProduitIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DepotId
		{
			get { return GetValue<System.Guid>(DepotIdProperty); }
			set { SetValue<System.Guid>(DepotIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> FournisseurId
		{
			get { return GetValue<System.Nullable<System.Guid>>(FournisseurIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(FournisseurIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string UniteStockId
		{
			get { return GetValue<string>(UniteStockIdProperty); }
			set { SetValue<string>(UniteStockIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> Qt
		{
			get { return GetValue<System.Nullable<double>>(QtProperty); }
			set { SetValue<System.Nullable<double>>(QtProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> Pmpa
		{
			get { return GetValue<System.Nullable<double>>(PmpaProperty); }
			set { SetValue<System.Nullable<double>>(PmpaProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> EmplacementId
		{
			get { return GetValue<System.Nullable<System.Guid>>(EmplacementIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(EmplacementIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> LotId
		{
			get { return GetValue<System.Nullable<System.Guid>>(LotIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(LotIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> QtDispo
		{
			get { return GetValue<System.Nullable<double>>(QtDispoProperty); }
			set { SetValue<System.Nullable<double>>(QtDispoProperty, value); }
		}
	}
}
