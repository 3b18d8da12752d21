namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using System;
	using System.CodeDom.Compiler;
	
	
	public class ConsultStockCaracUIView : EntityViewBase<ConsultStockCaracUI>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ConsultStockCaracUI, ConsultStockCaracUIView> ConsultStockCaracUIViewInstance;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCaracUI, ConsultStockCaracUIView, string> LibelleProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCaracUI, ConsultStockCaracUIView, Nullable<int>> PositionProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConsultStockCaracUI, ConsultStockCaracUIView, ConsultStockCritere> ConsultStockCritereProperty;
		
		static ConsultStockCaracUIView()
		{
			ConsultStockCaracUIViewInstance = new EntityInstanceProperty<ConsultStockCaracUI, ConsultStockCaracUIView>();
			LibelleProperty = new EntityValueProperty<ConsultStockCaracUI, ConsultStockCaracUIView, string>("Libelle");
			PositionProperty = new EntityValueProperty<ConsultStockCaracUI, ConsultStockCaracUIView, Nullable<int>>("Position");
			ConsultStockCritereProperty = new EntityValueProperty<ConsultStockCaracUI, ConsultStockCaracUIView, ConsultStockCritere>("ConsultStockCritere");
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get
			{
				return this.GetValue<string>(LibelleProperty);
			}
			set
			{
				this.SetValue<string>(LibelleProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<int> Position
		{
			get
			{
				return this.GetValue<Nullable<int>>(PositionProperty);
			}
			set
			{
				this.SetValue<Nullable<int>>(PositionProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ConsultStockCritere ConsultStockCritere
		{
			get
			{
				return this.GetValue<ConsultStockCritere>(ConsultStockCritereProperty);
			}
			set
			{
				this.SetValue<ConsultStockCritere>(ConsultStockCritereProperty, value);
			}
		}
	}
}
