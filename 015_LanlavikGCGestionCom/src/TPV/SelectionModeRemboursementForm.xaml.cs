using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
	/// <summary>
	/// Formulaire de sélection du mode de remboursement
	/// </summary>
	public partial class SelectionModeRemboursementForm : UIForm, IFermetureFenetreModule
	{
        /// <summary>
        /// Paramètre en réception
        /// </summary>
        private ParamSelectionModeRembUI _paramRecus { get; set; }

		# region Initialisations

		/// <summary>
		/// Méthode permettant d'initialiser le module.
		/// </summary>
		private void InitializeModule()
		{
			// Fallback used when the incoming parameter has no context, giving the form its own
			// module instance.
			Module = new SelectionModeRemboursementModule();
		}

		/// <summary>
		/// Obtient ou définit le module associé à la fenêtre,
		/// </summary>
		public SelectionModeRemboursementModule Module
		{
			get
			{
				// The cast assumes InternalModule was set through this property or
				// InitializeModule; any other module type would throw here.
				return (SelectionModeRemboursementModule)this.InternalModule;
			}
			set
			{
				this.InternalModule = value;
			}
		}
		#endregion

		/// <summary>
		/// Constructeur 
		/// </summary>
		public SelectionModeRemboursementForm()
		{
			InitializeComponent();
			// The module is built only when parameters arrive, so Module stays unset until
			// PrepareParamChanged fires with a ParamSelectionModeRembUI.
			PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SelectionModeRemboursementForm_PrepareParamChanged);
		}
		#region Fermetures

		/// <summary>
        /// Fermeture de la fenêtre avec la commande OK
		/// </summary>
        /// <param name="param">paramètres de sortie</param>
		public void FermerFenetreOk(object param)
		{
			// Detaches the window before closing so the module no longer calls back into a closed
			// form.
			this.Module.Fenetre = null;
			// Writes the chosen code back into the caller's parameter object, which is how the
			// selection reaches the caller; this runs only if parameters were received first.
			_paramRecus.ModeReglementCode = Module.ModeRemboursementCode;
            UICommands.Ok.Execute(param, this);
		}

        /// <summary>
        /// Fermeture de la fenêtre avec la commande cancel
        /// </summary>
        /// <param name="param">Paramètres de sortie</param>
		public void FermerFenetreCancel(object param)
		{
			// Cancel leaves the received parameter untouched, so the caller keeps its previous
			// mode code.
			UICommands.Cancel.Execute(param, this);
		}
		#endregion

		#region Méthodes

		/// <summary>
		/// Evenement de l'initialisation des paramètres
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">parametres d'évènements</param>
		private void SelectionModeRemboursementForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			// Parameters of any other type are ignored and leave the module unbuilt.
			if (e.Param is ParamSelectionModeRembUI)
			{
                ParamSelectionModeRembUI param = (ParamSelectionModeRembUI)e.Param;
				//   Construire le module.
				if (param.Contexte != null)
				{
					// With a context, the module comes from that context's form-scoped instance
					// instead of a new one.
					Module = param.Contexte.InstanceFor<SelectionModeRemboursementModule>(SelectionModeRemboursementModule.Description);
				}
				else
				{
					this.InitializeModule();
				}
				//   Initialiser le module.
				Module.Fenetre = this;
				// The window must be attached before loading, since selecting a method calls back
				// through Fenetre.
				Module.InitialisationSaisie(param.SiteId);
				_paramRecus = param;
			}
		}
		#endregion
		

	}
}
