using System;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
	public class FoireSalonView : EntityViewBase<FoireSalon>
	{

		public FoireSalonView()

		{
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.FoireSalon, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.FoireSalonView> FoireSalonViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.FoireSalon, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.FoireSalonView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FoireSalon, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.FoireSalonView, System.String> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FoireSalon, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.FoireSalonView, System.String>("Code");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FoireSalon, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.FoireSalonView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FoireSalon, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.FoireSalonView, System.Guid>("Id");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FoireSalon, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.FoireSalonView, System.String> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.FoireSalon, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.FoireSalonView, System.String>("Libelle");

		#region Public Properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Code
		{
			get { return base.GetValue<System.String>(CodeProperty); }
			set { base.SetValue<System.String>(CodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return base.GetValue<System.Guid>(IdProperty); }
			set { base.SetValue<System.Guid>(IdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Libelle
		{
			get { return base.GetValue<System.String>(LibelleProperty); }
			set { base.SetValue<System.String>(LibelleProperty, value); }
		}

		#endregion

	}

}
