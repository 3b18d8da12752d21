/*
 * Hosts the stock inventory valuation screen as a thin shell over its module. The constructor
 * creates the module. The parameter-change event hands the module a ValorisationInventaireUI, and
 * the Loaded event tells it to start valuation. While the module's gauge-line right is anything
 * but Nothing, closing is refused with an information message. A test hook sets a flag so that
 * loading skips the valuation.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Interaction logic for AffichageValorisationInventaireviewForm.xaml
	/// </summary>
	public partial class AffichageValorisationInventaireviewForm : Lanlavik.Progiciel.Windows.UIForm
	{
		#region Properties
		public AffichageValorisationInventaireviewModule Module
		{
			// Returns the instance created by InitializeModule; the direct cast throws if
			// InternalModule holds another type.
			get { return (AffichageValorisationInventaireviewModule)InternalModule; }
		}
		#endregion
		
		#region Constructors
		public AffichageValorisationInventaireviewForm()
		{
			InitializeComponent();
			// The module must exist before the handlers below are attached, since each of them
			// goes through Module.
			InitializeModule();

			PrepareParamChanged += AffichageValorisationInventaireviewForm_PrepareParamChanged;
			Loaded += AffichageValorisationInventaireviewForm_Loaded;
			Closing += AffichageValorisationInventaireviewForm_Closing;
		}

		#endregion

		#region Initialisation
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<AffichageValorisationInventaireviewModule>();
		}
		#endregion

		#region Handlers
		private void AffichageValorisationInventaireviewForm_Loaded(object sender, RoutedEventArgs e)
		{
			if (!EstTestOuvertureFenetreActif)
			{
				//on demarre la valorisation du stock
				Module.DemarrerValorisation();
			}
		}
		#region Initialisation apres passage des parametres

		private void AffichageValorisationInventaireviewForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			// Any other parameter type, or null, is ignored and nothing is passed to the module.
			var valorisationInventaireUI = e.Param as ValorisationInventaireUI;
			if (valorisationInventaireUI != null)
			{
				//on transmet les parametres au module
				Module.InitialiserValorisation(valorisationInventaireUI);
			}
		}

		#endregion
		
		private void AffichageValorisationInventaireviewForm_Closing(object sender, CancelEventArgs e)
		{
			//on empeche la fermeture pendant la valorisation 
			if (Module.LigneJaugeValorisationStockRightType != RightType.Nothing)
			{
				DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.Stock.AffichageValorisationInventaireviewForm.ValorisationEnCoursFermetureImpossible"));
				// Cancelling keeps the window open, and the check runs again on every later close
				// attempt.
				e.Cancel = true;
			}
		}
		#endregion
		#region TestOuvertureFenetre
		private bool EstTestOuvertureFenetreActif { get; set; }

		[UIFormProxyOpenerInitializeMethod]
		public void MethodePourTestOuvertureFenetres()
		{
			// Setting this flag before Loaded makes the load handler skip DemarrerValorisation.
			EstTestOuvertureFenetreActif = true;
		}

		#endregion
	}
}
