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
	public partial class VinDebloqueUILigneView
	{
		///<summary>Instance property for %{PropertyDescription}</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<VinDebloqueUILigne, VinDebloqueUILigneView> VinDebloqueUILigneViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<VinDebloqueUILigne, VinDebloqueUILigneView>();
		
		///<summary>Property VinBloqueId</summary>
		[DependOnDocumentation(VinDebloqueUILigneProperty.Documentation.DepVinBloqueId)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid VinBloqueId { get { return GetValue(VinBloqueIdProperty); } set { SetValue(VinBloqueIdProperty, value); } }

		/// <summary>Property descriptor for VinBloqueId</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<VinDebloqueUILigne, VinDebloqueUILigneView, System.Guid> VinBloqueIdProperty = new PropertyDescription.EntityValueProperty<VinDebloqueUILigne, VinDebloqueUILigneView, System.Guid>("VinBloqueId");
		///<summary>Property VolumeBloqueRestant</summary>
		[DependOnDocumentation(VinDebloqueUILigneProperty.Documentation.DepVolumeBloqueRestant)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> VolumeBloqueRestant { get { return GetValue(VolumeBloqueRestantProperty); } set { SetValue(VolumeBloqueRestantProperty, value); } }

		/// <summary>Property descriptor for VolumeBloqueRestant</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<VinDebloqueUILigne, VinDebloqueUILigneView, System.Nullable<decimal>> VolumeBloqueRestantProperty = new PropertyDescription.EntityValueProperty<VinDebloqueUILigne, VinDebloqueUILigneView, System.Nullable<decimal>>("VolumeBloqueRestant");
		///<summary>Property ADebloquer</summary>
		[DependOnDocumentation(VinDebloqueUILigneProperty.Documentation.DepADebloquer)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ADebloquer { get { return GetValue(ADebloquerProperty); } set { SetValue(ADebloquerProperty, value); } }

		/// <summary>Property descriptor for ADebloquer</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<VinDebloqueUILigne, VinDebloqueUILigneView, System.Nullable<bool>> ADebloquerProperty = new PropertyDescription.EntityValueProperty<VinDebloqueUILigne, VinDebloqueUILigneView, System.Nullable<bool>>("ADebloquer");
	}
}
