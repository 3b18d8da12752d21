namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{

	public class ModeReglementInteropView
		: Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop>
	{
		#region Entity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView> ModeReglementInteropViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView>();

		#endregion

		#region Properties

		#region Code

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string>("Code");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code 
        {
			get
            {
				return this.GetValue<string>(CodeProperty);
			}
			set
            {
				this.SetValue<string>(CodeProperty, value);
			}
		}

		#endregion

		#region Libelle

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string>("Libelle");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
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

		#endregion
		#region TypeReglement

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeReglementEnum> TypeReglementProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeReglementEnum>("TypeReglement");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeReglementEnum TypeReglement 
        {
			get
            {
				return this.GetValue<Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeReglementEnum>(TypeReglementProperty);
			}
			set
            {
				this.SetValue<Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeReglementEnum>(TypeReglementProperty, value);
			}
		}

		#endregion
		#region EdBor

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string> EdBorProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string>("EdBor");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string EdBor 
        {
			get
            {
				return this.GetValue<string>(EdBorProperty);
			}
			set
            {
				this.SetValue<string>(EdBorProperty, value);
			}
		}

		#endregion
		#region CptBq

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string> CptBqProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string>("CptBq");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CptBq 
        {
			get
            {
				return this.GetValue<string>(CptBqProperty);
			}
			set
            {
				this.SetValue<string>(CptBqProperty, value);
			}
		}

		#endregion
		#region Devise

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string> DeviseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, string>("Devise");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Devise 
        {
			get
            {
				return this.GetValue<string>(DeviseProperty);
			}
			set
            {
				this.SetValue<string>(DeviseProperty, value);
			}
		}

		#endregion

		#region CptBqSocie

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, Lanlavik.GC.GestionCom.Reglements.CptBqSocieCollectionContainer, CptBqSocieCollectionContainerView> CptBqSocieProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Reglements.ModeReglementInterop, ModeReglementInteropView, Lanlavik.GC.GestionCom.Reglements.CptBqSocieCollectionContainer, CptBqSocieCollectionContainerView>("CptBqSocie");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public CptBqSocieCollectionContainerView CptBqSocie 
        {
			get
            {
				return this.GetValue<CptBqSocieCollectionContainerView>(CptBqSocieProperty);
			}
		}

		#endregion

		#endregion

		#region Constructors

        public ModeReglementInteropView() : 
                base()
        {
        }
		#endregion
	}
}
