namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
	using System;

	using Lanlavik.Windows.Extensions;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	/// <summary>
	/// Titres d'un tiers.
	/// </summary>
	public partial class TitreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.CFGIP.General.Parametres.Tiers.Titre>
	{
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView> TitreViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView>();

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, System.Guid>("Id");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, string>("Code");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, string> LibelleListeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, string>("LibelleListe");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, string>("Libelle");

		static TitreView()
		{
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, string>)CodeProperty).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.CODE_TITRE_TAILLE;
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView, string>)LibelleProperty).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.LIBELLE_TITRE_TAILLE;

			TitreViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView>>(TitreViewInstance_SetDefaultValues);
			TitreViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView>>(TitreViewInstance_Validating);
		}
		private static void TitreViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView> e)
		{
			e.EntityView.CheckBusinessResult(Lanlavik.GC.GestionCom.Tiers.TitreRules.ValiderUnTitre(e.EntityView.UpdatingEntity));
		}
		private static void TitreViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView> e)
		{
			if (Lanlavik.GuidHelper.IsNullOrEmpty(e.NewEntity.Id))
			{
				e.NewEntity.Id = Guid.NewGuid();
			}
		}

		/// <summary>
		/// Identifiant du titre.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return GetValue<System.Guid>(TitreView.IdProperty);
			}
			set
			{
				SetValue<System.Guid>(TitreView.IdProperty, value);
			}
		}
		
		/// <summary>
		/// Code du titre.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			get
			{
					return GetValue<string>(TitreView.CodeProperty);
			}
			set
			{
					SetValue<string>(TitreView.CodeProperty, value);
			}
		}

		/// <summary>
		/// Libellé du titre pour les listes.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibelleListe
		{
			get
			{
					return GetValue<string>(TitreView.LibelleListeProperty);
			}
			set
			{
					SetValue<string>(TitreView.LibelleListeProperty, value);
			}
		}

		/// <summary>
		/// Signification du  titre.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get
			{
					return GetValue<string>(TitreView.LibelleProperty);
			}
			set
			{
					SetValue<string>(TitreView.LibelleProperty, value);
			}
		}

	}
} 
