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



namespace Lanlavik.GC.GestionCom.Stock.SaisieVinDebloque
{
	public partial class VinDebloqueUIView
	{
		///<summary>Instance property for %{PropertyDescription}</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<VinDebloqueUI, VinDebloqueUIView> VinDebloqueUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<VinDebloqueUI, VinDebloqueUIView>();
		
		///<summary>Property EntrFiscId</summary>
		[DependOnDocumentation(VinDebloqueUIProperty.Documentation.DepEntrFiscId)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid EntrFiscId { get { return GetValue(EntrFiscIdProperty); } set { SetValue(EntrFiscIdProperty, value); } }

		/// <summary>Property descriptor for EntrFiscId</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<VinDebloqueUI, VinDebloqueUIView, System.Guid> EntrFiscIdProperty = new PropertyDescription.EntityValueProperty<VinDebloqueUI, VinDebloqueUIView, System.Guid>("EntrFiscId");
		///<summary>Property DtEcheance</summary>
		[DependOnDocumentation(VinDebloqueUIProperty.Documentation.DepDtEcheance)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DtEcheance { get { return GetValue(DtEcheanceProperty); } set { SetValue(DtEcheanceProperty, value); } }

		/// <summary>Property descriptor for DtEcheance</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<VinDebloqueUI, VinDebloqueUIView, System.Nullable<System.DateTime>> DtEcheanceProperty = new PropertyDescription.EntityValueProperty<VinDebloqueUI, VinDebloqueUIView, System.Nullable<System.DateTime>>("DtEcheance");
		///<summary>Property Lignes</summary>
		[DependOnDocumentation(VinDebloqueUIProperty.Documentation.DepDebLignes)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<VinDebloqueUILigneView> Lignes { get { return GetValue(LignesProperty); } }

		/// <summary>Property descriptor for Lignes</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<VinDebloqueUI, VinDebloqueUIView, VinDebloqueUILigne, VinDebloqueUILigneView> LignesProperty = new PropertyDescription.EntityListProperty<VinDebloqueUI, VinDebloqueUIView, VinDebloqueUILigne, VinDebloqueUILigneView>("Lignes");
		
	}
}
