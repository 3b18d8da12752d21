namespace Lanlavik.GC.GestionCom.Parametre.SaisieParamGenTiersEnvoiMailTPV
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.GestionCom.Tiers;

	/// <summary>
	/// ViewModel pour le paramétrage des attributs GRC pour les mails associés aux Tiers
	/// par défaut.
	/// </summary>
	public partial class ParamMailGRCTPVUIView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPVUI>
	{
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPVUI, ParamMailGRCTPVUIView> ParamMailGRCTPVUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPVUI, ParamMailGRCTPVUIView>();

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPVUI, ParamMailGRCTPVUIView, Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView> ParamMailGRCTPVProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPVUI, ParamMailGRCTPVUIView, Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView>("ParamMailGRCTPV");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPVUI, ParamMailGRCTPVUIView, string> CorpsMessageProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPVUI, ParamMailGRCTPVUIView, string>("CorpsMessage");

		/// <summary>
		/// Attributs GRC des mails.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParamMailGRCTPVView ParamMailGRCTPV
		{
			get
			{
					return GetValue<ParamMailGRCTPVView>(ParamMailGRCTPVUIView.ParamMailGRCTPVProperty);
			}
		}

		/// <summary>
		/// Corps par défaut du message envoyé au service de gestion des tiers.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CorpsMessage
		{
			get
			{
					return GetValue<string>(ParamMailGRCTPVUIView.CorpsMessageProperty);
			}
			set
			{
					SetValue<string>(ParamMailGRCTPVUIView.CorpsMessageProperty, value);
			}
		}

	}
} 
