namespace Lanlavik.GC.GestionCom.Import.Tiers.SaisieAjoutChamp
{
	using System;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;		
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.Common.Import;
	
	public class TransformationUIView : EntityViewBase<TransformationUI>
	{
		#region Properties 
						
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Description
		{
			get { return this.GetValue(DescriptionProperty); }
			set { this.SetValue(DescriptionProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? IdTransformation
		{
			get { return this.GetValue(IdTransformationProperty); }
			set { this.SetValue(IdTransformationProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeTransformation
		{
			get { return this.GetValue(TypeTransformationProperty); }
			set { this.SetValue(TypeTransformationProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get { return this.GetValue(LibelleProperty); }
			set { this.SetValue(LibelleProperty, value); }
		}
						
						
		#endregion

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<TransformationUI, TransformationUIView> TransformationUIViewInstance = new EntityInstanceProperty<TransformationUI, TransformationUIView>();
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TransformationUI, TransformationUIView, string> DescriptionProperty = new EntityValueProperty<TransformationUI, TransformationUIView, string>("Description");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TransformationUI, TransformationUIView, int?> IdTransformationProperty = new EntityValueProperty<TransformationUI, TransformationUIView, int?>("IdTransformation");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TransformationUI, TransformationUIView, string> TypeTransformationProperty = new EntityValueProperty<TransformationUI, TransformationUIView, string>("TypeTransformation");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TransformationUI, TransformationUIView, string> LibelleProperty = new EntityValueProperty<TransformationUI, TransformationUIView, string>("Libelle");

	}
}
