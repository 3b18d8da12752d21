namespace Lanlavik.GC.GestionCom.TPV
{
	using System.Windows;
	using System.Windows.Input;
	using Lanlavik.Rights;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Rights;

	/// <summary>
	/// Permet la saisie des paramètres d'utilisation de l'afficheur client
	/// </summary>
	public partial class ParamAfficheurClientControl : UIControl
	{
		#region Dependency properties

		/// <summary>
		/// Statut d'utilisation de l'afficheur client.
		/// </summary>
		public static readonly DependencyProperty UtiliseAfficheurProperty =
			DependencyProperty.Register(
				"UtiliseAfficheur",
				typeof(bool),
				typeof(ParamAfficheurClientControl),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		/// <summary>
		/// Nom du port de communication auquel l'afficheur est connecté (ex: COM10).
		/// </summary>
		public static readonly DependencyProperty NomPortComProperty =
			DependencyProperty.Register(
				"NomPortCom",
				typeof(string),
				typeof(ParamAfficheurClientControl),
				new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		/// <summary>
		/// Control du lookup des ports de communication
		/// </summary>
		public static readonly DependencyProperty AccesPortsComLookupProperty =
			DependencyProperty.Register(
				"AccesPortsComLookup",
				typeof(RightType),
				typeof(ParamAfficheurClientControl));
			
		/// <summary>
		/// Donne l'accès aux commands de tester l'afficheur client.
		/// </summary>
		public static readonly DependencyProperty TesterPortComCommandProperty =
			DependencyProperty.Register(
				"TesterPortComCommand",
				typeof(ICommand),
				typeof(ParamAfficheurClientControl));

		/// <summary>
		/// Donne l'accès à l'affichage du bouton de TesterPortComCommand.
		/// </summary>
		public static readonly DependencyProperty AccesBoutonTesterProperty =
			DependencyProperty.Register(
				"AccesBoutonTester",
				typeof(RightType),
				typeof(ParamAfficheurClientControl));

		/// <summary>
		/// Donne l'accès à cocher ou non l'utilisation de l'afficheur.
		/// </summary>
		public static readonly DependencyProperty AccesUtiliseAfficheurProperty =
			DependencyProperty.Register(
				"AccesUtiliseAfficheur",
				typeof(RightType),
				typeof(ParamAfficheurClientControl));
		#endregion

		#region Constructeurs

		/// <summary>
		/// Initializes a new instance of the ParamAfficheurClientControl class.
		/// </summary>
		public ParamAfficheurClientControl()
		{
			this.InitializeComponent();
			(this.Content as FrameworkElement).DataContext = this;
			
			// Each link binds a child control to a dependency property of this control, which is
			// also its own DataContext, so outside bindings reach the inner controls through these
			// properties.
			this.CreateDataLink(this.xCheckBoxUtiliseAfficheurClient, ExtendedCheckBox.IsCheckedProperty, "UtiliseAfficheur");
			this.CreateDataLink(this.xLookupPortsCom, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "NomPortCom");
			// Access rights for each inner control are supplied from outside through the Acces
			// properties rather than being computed here.
			this.CreateDataLink(this.xLookupPortsCom, FunctionManager.OverrideRightTypeProperty, "AccesPortsComLookup");
			this.CreateDataLink(this.xButtonTester, ExtendedButton.CommandProperty, "TesterPortComCommand");
			this.CreateDataLink(this.xButtonTester, FunctionManager.OverrideRightTypeProperty, "AccesBoutonTester");
			this.CreateDataLink(this.xCheckBoxUtiliseAfficheurClient, FunctionManager.OverrideRightTypeProperty, "AccesUtiliseAfficheur");
		}
		#endregion

		#region IParamAfficheurClient
		/// <summary>
		/// Gets ou Sets le statut d'utilisation de l'afficheur client.
		/// </summary>
		public bool UtiliseAfficheur
		{
			get { return (bool)this.GetValue(UtiliseAfficheurProperty); }
			set { this.SetValue(UtiliseAfficheurProperty, value); }
		}

		/// <summary>
		/// Gets ou Sets le nom du port de communication auquel l'afficheur est connecté (ex: COM10).
		/// </summary>
		public string NomPortCom
		{
			get { return (string)this.GetValue(NomPortComProperty); }
			set { this.SetValue(NomPortComProperty, value); }
		}

		/// <summary>
		/// Gets ou sets les droits d'accès au lookup de sélection du port de communication.
		/// </summary>
		public RightType AccesPortsComLookup
		{
			get { return (RightType)this.GetValue(AccesPortsComLookupProperty); }
			set { this.SetValue(AccesPortsComLookupProperty, value); }
		}

		/// <summary>
		/// Gets ou sets un commande de tester l'afficheur client.
		/// </summary>
		public ICommand TesterPortComCommand
		{
			get { return (ICommand)this.GetValue(TesterPortComCommandProperty); }
			set { this.SetValue(TesterPortComCommandProperty, value); }
		}

		/// <summary>
		/// Gets ou sets les droits d'accès au commande de tester l'afficheur client.
		/// </summary>
		public RightType AccesBoutonTester
		{
			get { return (RightType)this.GetValue(AccesBoutonTesterProperty); }
			set { this.SetValue(AccesBoutonTesterProperty, value); }
		}

		/// <summary>
		/// Gets ou sets les droits d'accès à cocher ou non l'utilisation de l'afficheur.
		/// </summary>
		public RightType AccesUtiliseAfficheur
		{
			get { return (RightType)this.GetValue(AccesUtiliseAfficheurProperty); }
			set { this.SetValue(AccesUtiliseAfficheurProperty, value); }
		}
		#endregion
	}
}
