/*
 * Runs a modal screen that waits for a weighing on the scale. The constructor creates the module,
 * sets it as DataContext and gives it a reference back to the form. PrepareParamChanged keeps the
 * screen parameters and initializes the module with them, then Loaded asks the module for the
 * weight. DemarrerFermetureAutomatique starts a countdown that shows the seconds left on the Ok
 * button and, when it ends, validates with Ok. AffichageAttente shows the dialog and turns an Ok
 * without a usable weight into Cancel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.UIRules;
using Lanlavik.Windows.Input;
using TextBlock = System.Windows.Controls.TextBlock;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Écran d'attente de la pesée sur la balance.
    /// </summary>
    public partial class AffichageAttenteBalanceForm: IAffichageAttenteBalanceForm
    {
        /// <summary>
        /// Set only by PrepareParamChanged; CompteRebours_Tick and AffichageAttente read it without
        /// a null check, so parameters must arrive before either runs.
        /// </summary>
        private ParamAttenteBalanceUI _entreeSortieBalance;
        /// <summary>
        /// Countdown length in milliseconds, so the screen closes two seconds after
        /// DemarrerFermetureAutomatique is called.
        /// </summary>
        const int _millisecondesAvantFermertureAutomatique = 2000;
        CompteRebours _compteRebours;

        #region Initialisation UI
        /// <summary>
        /// Initialisation de la classe module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = Windows.Data.UIModuleFactory.CreateModule<AffichageAttenteBalanceModule>();
        }

        /// <summary>
        /// Donne le module associée au processus fonctionnel.
        /// </summary>
        /// <value>Le module</value>
        public new AffichageAttenteBalanceModule Module
        {
            get
            {
                return (AffichageAttenteBalanceModule)InternalModule;
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="AffichageAttenteBalanceForm" />.
        /// </summary>
        public AffichageAttenteBalanceForm()
        {
            // Initialise les composants de la vue
            InitializeComponent();
            
            //initialiser d'abord le module
            InitializeModule();

            // Both handlers are wired before the form is shown, so the parameters passed to
            // ShowDialog reach the module before Loaded requests the weight.
            PrepareParamChanged += this.AffichageAttenteBalanceForm_PrepareParamChanged;
            Loaded += new System.Windows.RoutedEventHandler(this.AffichageAttenteBalanceForm_Loaded);
            DataContext = Module;
            // The module keeps this reference as its AffichageAttenteBalance.
            Module.AffichageAttenteBalance = this;

            _compteRebours = new CompteRebours();
            _compteRebours.Seconde_Changed += CompteRebours_Seconde_Changed;
            _compteRebours.Tick += CompteRebours_Tick;

            // Sets the plain label that CompteRebours_Seconde_Changed later extends with the
            // seconds left.
            xtbOk.Content = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.TPV.AffichageAttenteBalanceForm.Ok");
            xtbOk.Click += XtbOk_Click;
        }

        /// <summary>
        /// Stops the countdown first so that its Tick cannot send a second Ok after the user has
        /// already confirmed.
        /// </summary>
        private void XtbOk_Click(object sender, RoutedEventArgs e)
        {
            if (_compteRebours != null)
            {
                _compteRebours.Stop();
            }
            UICommands.Ok.Execute(null, this);
        }

        private void AffichageAttenteBalanceForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored, and _entreeSortieBalance keeps its
            // previous value.
            if (e.Param is ParamAttenteBalanceUI UIEntree)
            {
                _entreeSortieBalance = UIEntree;
                Module.InitialiserAttenteBalance(UIEntree);
            }
        }

        private void AffichageAttenteBalanceForm_Loaded(object sender, RoutedEventArgs e)
        {
            // During the window-opening test no weighing is requested.
            if (!EstTestOuvertureFenetreActif && Module != null)
            {
                Module.DemanderPoids();
            }
        }
        
        /// <summary>
        /// Marked for the window-opening test, which calls it to set EstTestOuvertureFenetreActif
        /// before Loaded fires.
        /// </summary>
        [Lanlavik.ComponentModel.UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            EstTestOuvertureFenetreActif = true;
        }
        #endregion

        #region Contrat

        /// <summary>
        /// Always stops the countdown. Cancel runs the Cancel command, Ok and Retry both run the Ok
        /// command, and any other result closes nothing.
        /// </summary>
        public void FermerModale(Lanlavik.Windows.DialogResult actionDemande)
        {
            InterrompreFermetureAutomatique();
            if (actionDemande == Lanlavik.Windows.DialogResult.Cancel)
            {
                Windows.Input.UICommands.Cancel.Execute(null, this);
            }
            else if (actionDemande == Lanlavik.Windows.DialogResult.Ok
                || actionDemande == Lanlavik.Windows.DialogResult.Retry)
            {
                Windows.Input.UICommands.Ok.Execute(null, this);
            }
        }
        #endregion

        #region Heritage UIForm

        /// <summary>
        /// Action sur la fermeture de la fenêtre
        /// </summary>
        public override void OnClosing(CancelEventArgs e)
        {
            // Stops a countdown that may still be running, so its Tick cannot fire after the
            // window has started closing.
            InterrompreFermetureAutomatique();
            base.OnClosing(e);
        }
        #endregion

        #region Evenements

        private void CompteRebours_Tick(object sender, EventArgs e)
        {
            // If the asynchronous weighing is still running when time runs out, the link manager's
            // flag records a user interruption before the form validates.
            if (Module.AsyncAttentePesee.IsBusy)
            {
                _entreeSortieBalance.ManagerLienBalance.EstInterruptionUtilisateur = true;
            }
            UICommands.Ok.Execute(null, this);
        }

        private void CompteRebours_Seconde_Changed(object sender, SecondeChangedEventArgs secondesRestantesParam)
        {
            if (secondesRestantesParam != null)
            {
                // Each second the resource text is followed by the count, so with 2 seconds left
                // the button reads the Ok text plus " (2)".
                xtbOk.Content = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.TPV.AffichageAttenteBalanceForm.Ok") + " (" + secondesRestantesParam.SecondesRestantes.ToString(System.Globalization.CultureInfo.CurrentCulture) + ")";
            }
        }

        public void DemarrerFermetureAutomatique()
        {
            if (_compteRebours != null)
            {
                // Reset on every start, so a restart always runs the full two seconds.
                _compteRebours.MilliSecondes = _millisecondesAvantFermertureAutomatique;
                _compteRebours.Start();
            }
        }

        public void InterrompreFermetureAutomatique()
        {
            if (_compteRebours != null)
            {
                _compteRebours.Stop();
            }
        }
        #endregion

        #region Méthodes

        public Windows.DialogResult AffichageAttente(ParamAttenteBalanceUI parametrageEcran)
        {
            // On n'autorise aucun bouton par défaut.
            Windows.DialogResult resultAction = ShowDialog(parametrageEcran, Windows.Host.DialogHostButton.None);

            // Ok counts only with a weight: for example Poids 0 in a mode other than Dde gives
            // Cancel, while any nonzero weight, or the Dde mode, gives Ok.
            if (resultAction == Windows.DialogResult.Ok)
            {
                if (this._entreeSortieBalance.DonneesBalance.Poids != 0
                    || this._entreeSortieBalance.ModeLienBalance == ModeFonctionnementBalanceEnum.Dde)
                {
                    return Windows.DialogResult.Ok;
                }

                return Windows.DialogResult.Cancel;
            }
            // Cancel and any other result are passed back unchanged.
            return resultAction;
        }
        #endregion
    }
}
