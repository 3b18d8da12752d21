namespace Lanlavik.GC.GestionCom.TPV
{
	using System;
	using System.CodeDom.Compiler;
	using System.Runtime;
	using System.Windows.Media;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Dev.Debug;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.Client;
	using Lanlavik.GC.Common.UI;
	using Lanlavik.GC.Common.UIEntities;
	using Lanlavik.GC.ComptaMat.Client;
	using Lanlavik.GC.ComptaMat.Entities;
	using Lanlavik.GC.ComptaMat.Lookup;
	using Lanlavik.GC.ComptaMat.UIEntities;
	using Lanlavik.GC.Cuverie.Client;
	using Lanlavik.GC.Cuverie.Entities;
	using Lanlavik.GC.Cuverie.Lookup;
	using Lanlavik.GC.Cuverie.UIEntities;
	using Lanlavik.GC.GestionCom.Balance;
	using Lanlavik.GC.GestionCom.Client;
	using Lanlavik.GC.GestionCom.Documents;
	using Lanlavik.GC.GestionCom.Entities;
	using Lanlavik.GC.GestionCom.Exports;
	using Lanlavik.GC.GestionCom.FicheSoin;
	using Lanlavik.GC.GestionCom.Lookup;
	using Lanlavik.GC.GestionCom.Magasins;
	using Lanlavik.GC.GestionCom.Reglements;
	using Lanlavik.GC.GestionCom.Rules;
	using Lanlavik.GC.GestionCom.Rules.Balance;
	using Lanlavik.GC.GestionCom.Rules.GComToTray;
	using Lanlavik.GC.GestionCom.Rules.Import;
	using Lanlavik.GC.GestionCom.Tiers;
	using Lanlavik.GC.GestionCom.UIEntities;
	using IP.Client;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Host;
	using Lanlavik.Windows.IO;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Reporting;
	using Lanlavik.Windows.Serialization;
	using Telerik.Windows.Controls;

	public class ValeurFiltreCatalogueView : EntityViewBase<ValeurFiltreCatalogue>
	{
		/// <summary>
		/// View Model property description for read write property : CouleurVue
		/// </summary>
		public static readonly ViewBase<ValeurFiltreCatalogue>.ViewValueProperty<ValeurFiltreCatalogueView, Color> CouleurVueProperty;
		/// <summary>
		/// Entity property description for read only property : ValeurFiltreCatalogueViewInstance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView> ValeurFiltreCatalogueViewInstance;
		/// <summary>
		/// Entity property description for read write property : Code
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string> CodeProperty;
		/// <summary>
		/// Entity property description for read write property : CodePrec
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string> CodePrecProperty;
		/// <summary>
		/// Entity property description for read write property : Couleur
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string> CouleurProperty;
		/// <summary>
		/// Entity property description for read write property : EstSelectionne
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Boolean?> EstSelectionneProperty;
		/// <summary>
		/// Entity property description for read write property : EstVisible
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Boolean?> EstVisibleProperty;
		/// <summary>
		/// Entity property description for read write property : Id
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Guid> IdProperty;
		/// <summary>
		/// Entity property description for read write property : Libelle
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string> LibelleProperty;
		/// <summary>
		/// Entity property description for read write property : LieA
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string> LieAProperty;
		/// <summary>
		/// Entity property description for read write property : Ordre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Int32?> OrdreProperty;
		static ValeurFiltreCatalogueView()
		{
			CouleurVueProperty = new ViewValueProperty<ValeurFiltreCatalogueView, Color>( "CouleurVue", ViewPropertyOptions.Stored);
			ValeurFiltreCatalogueViewInstance = new EntityInstanceProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView>();
			CodeProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string>("Code");
			CodePrecProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string>("CodePrec");
			CouleurProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string>("Couleur");
			EstSelectionneProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Boolean?>("EstSelectionne");
			EstVisibleProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Boolean?>("EstVisible");
			IdProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Guid>("Id");
			LibelleProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string>("Libelle");
			LieAProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string>("LieA");
			OrdreProperty = new EntityValueProperty<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Int32?>("Ordre");
			((ValuePropertyDescriptor<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string>)LibelleProperty).MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
			((UpdatablePropertyDescriptor<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string>)CouleurProperty).Changed += CouleurProperty_Changed;
			((UpdatablePropertyDescriptor<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Color>)CouleurVueProperty).Changed += CouleurVueProperty_Changed;
			ValeurFiltreCatalogueViewInstance.Initialized += ValeurFiltreCatalogueViewInstance_Initialized;
		}
		/// <summary>
		/// Initialized event handler for ValeurFiltreCatalogueViewInstance
		/// </summary>
		private static void ValeurFiltreCatalogueViewInstance_Initialized( object sender, EntityInstancePropertyInitializedEventArgs<ValeurFiltreCatalogue, ValeurFiltreCatalogueView> e)
		{
			e.EntityView.CouleurVue = DonnerCouleurPourCodeCouleur(e.EntityView.Couleur);
		}
		
		private static void CouleurVueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, Color> e)
		{
			e.EntityView.Couleur = e.CurrentValue.ToString();
		}
		
		private static void CouleurProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ValeurFiltreCatalogue, ValeurFiltreCatalogueView, string> e)
		{
			e.EntityView.CouleurVue = DonnerCouleurPourCodeCouleur(e.CurrentValue);
		}
		private static Color DonnerCouleurPourCodeCouleur(String couleur)
		{
			Color color = Colors.Transparent;
			if (!string.IsNullOrEmpty(couleur)){
				color = (Color)ColorConverter.ConvertFromString(couleur);
			}
			return color;
		}
		/// <summary>
		/// Computed property : ValeurFiltreCatalogueVisibilite
		/// </summary>
		[DependOn("EstVisible")]
		public System.Windows.Visibility ValeurFiltreCatalogueVisibilite
		{
			get
			{
				if (!EstVisible.HasValue || !EstVisible.Value){
					return System.Windows.Visibility.Collapsed;	
				}
				return System.Windows.Visibility.Visible;
			}
		}
		
		
		/// <summary>
		/// CouleurVue property value from/to ViewModel property description <see cref="ValeurFiltreCatalogueView.CouleurVueProperty"/>
		/// </summary>
		public System.Windows.Media.Color CouleurVue
		{
			get
			{
				return base.GetValue(CouleurVueProperty);
			}
			set
			{
				base.SetValue(CouleurVueProperty, value);
			}
		}
		/// <summary>
		/// Code property value from/to entity property description <see cref="ValeurFiltreCatalogueView.CodeProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			get
			{
				return base.GetValue(CodeProperty);
			}
			set
			{
				base.SetValue(CodeProperty, value);
			}
		}
		/// <summary>
		/// CodePrec property value from/to entity property description <see cref="ValeurFiltreCatalogueView.CodePrecProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodePrec
		{
			get
			{
				return base.GetValue(CodePrecProperty);
			}
			set
			{
				base.SetValue(CodePrecProperty, value);
			}
		}
		/// <summary>
		/// Couleur property value from/to entity property description <see cref="ValeurFiltreCatalogueView.CouleurProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Couleur
		{
			get
			{
				return base.GetValue(CouleurProperty);
			}
			set
			{
				base.SetValue(CouleurProperty, value);
			}
		}
		/// <summary>
		/// EstSelectionne property value from/to entity property description <see cref="ValeurFiltreCatalogueView.EstSelectionneProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? EstSelectionne
		{
			get
			{
				return base.GetValue(EstSelectionneProperty);
			}
			set
			{
				base.SetValue(EstSelectionneProperty, value);
			}
		}
		/// <summary>
		/// EstVisible property value from/to entity property description <see cref="ValeurFiltreCatalogueView.EstVisibleProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? EstVisible
		{
			get
			{
				return base.GetValue(EstVisibleProperty);
			}
			set
			{
				base.SetValue(EstVisibleProperty, value);
			}
		}
		/// <summary>
		/// Id property value from/to entity property description <see cref="ValeurFiltreCatalogueView.IdProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return base.GetValue(IdProperty);
			}
			set
			{
				base.SetValue(IdProperty, value);
			}
		}
		/// <summary>
		/// Libelle property value from/to entity property description <see cref="ValeurFiltreCatalogueView.LibelleProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get
			{
				return base.GetValue(LibelleProperty);
			}
			set
			{
				base.SetValue(LibelleProperty, value);
			}
		}
		/// <summary>
		/// LieA property value from/to entity property description <see cref="ValeurFiltreCatalogueView.LieAProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LieA
		{
			get
			{
				return base.GetValue(LieAProperty);
			}
			set
			{
				base.SetValue(LieAProperty, value);
			}
		}
		/// <summary>
		/// Ordre property value from/to entity property description <see cref="ValeurFiltreCatalogueView.OrdreProperty"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Int32? Ordre
		{
			get
			{
				return base.GetValue(OrdreProperty);
			}
			set
			{
				base.SetValue(OrdreProperty, value);
			}
		}
	}
}
