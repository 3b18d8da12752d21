namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.GestionCom.Tiers;

	/// <summary>
	/// ViewModel pour l'affichage des titres d'un tiers.
	/// </summary>
	public class TitreUIView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.TitreUI>
	{
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TitreUI, TitreUIView> TitreUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TitreUI, TitreUIView>();

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.TitreUI, TitreUIView, Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView> TitreProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.TitreUI, TitreUIView, Lanlavik.CFGIP.General.Parametres.Tiers.Titre, TitreView>("Titre");

		static TitreUIView()
		{
			TitreUIViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.TitreUI, TitreUIView>>(TitreUIViewInstance_SetDefaultValues);
		}
		private static void TitreUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.TitreUI, TitreUIView> e)
		{
			e.NewEntity.Titre = new Lanlavik.CFGIP.General.Parametres.Tiers.Titre();
		}

		/// <summary>
		/// Droit du code du titre
		/// </summary>
		[global::Lanlavik.Data.DependOn("IsAdding")]
		[global::Lanlavik.Data.DependOn("IsAdded")]
		public Lanlavik.Rights.RightType CodeTitreRightType
		{
			get
			{
				if (this.IsAdding || this.IsAdded)
				{
					return Lanlavik.Rights.RightType.Write;
				}
				return Lanlavik.Rights.RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Spécificités du titre
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TitreView Titre
		{
			get
			{
					return GetValue<TitreView>(TitreUIView.TitreProperty);
			}
		}

	}
} 
