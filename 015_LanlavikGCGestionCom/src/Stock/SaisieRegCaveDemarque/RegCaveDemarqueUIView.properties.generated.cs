// file generated
using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using PropertyDescription = Lanlavik.Windows.Data.PropertyDescription; // the generated initialisers name it by its last part
using Lanlavik.Windows.Data.UITypeConverter;
using Lanlavik.Windows.Data.Common;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using System.Windows;



namespace Lanlavik.GC.GestionCom.Stock.SaisieRegCaveDemarque
{
	public partial class RegCaveDemarqueUIView
	{
		///<summary>Instance property for %{PropertyDescription}</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RegCaveDemarqueUI, RegCaveDemarqueUIView> RegCaveDemarqueUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RegCaveDemarqueUI, RegCaveDemarqueUIView>();
		
		///<summary>Property FicIntegres</summary>
		[DependOnDocumentation(RegCaveDemarqueUIProperty.Documentation.DepIntegres)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<RegCaveHistoView> FicIntegres { get { return GetValue(FicIntegresProperty); } }

		/// <summary>Property descriptor for FicIntegres</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<RegCaveDemarqueUI, RegCaveDemarqueUIView, RegCaveHisto, RegCaveHistoView> FicIntegresProperty = new PropertyDescription.EntityListProperty<RegCaveDemarqueUI, RegCaveDemarqueUIView, RegCaveHisto, RegCaveHistoView>("FicIntegres");
		
		///<summary>Property FicNonIntegres</summary>
		[DependOnDocumentation(RegCaveDemarqueUIProperty.Documentation.DepNonIntegre)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<RegCaveHistoView> FicNonIntegres { get { return GetValue(FicNonIntegresProperty); } }

		/// <summary>Property descriptor for FicNonIntegres</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<RegCaveDemarqueUI, RegCaveDemarqueUIView, RegCaveHisto, RegCaveHistoView> FicNonIntegresProperty = new PropertyDescription.EntityListProperty<RegCaveDemarqueUI, RegCaveDemarqueUIView, RegCaveHisto, RegCaveHistoView>("FicNonIntegres");
		
	}
}
