/*
 * Lets the user enter a footer discount on a till ticket and hosts a SaisieRemisePiedModule that
 * holds the values. Before parameters are applied, a ParamRemiseUI passed by the caller is loaded
 * into the module, and then the rate box gets the focus. Each key release in a text box restarts a
 * one-second timer. When the timer fires, the focused control's binding pushes its text to the
 * bound object, so values update while the user stays in the field. The timer is disposed when the
 * window closes.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Timer = System.Windows.Forms.Timer;

namespace Lanlavik.GC.GestionCom.TPV {
    /// <summary>
    ///  Logique d'interaction pour SaisieRemisePiedForm.xaml
    /// </summary>
    public partial class SaisieRemisePiedForm : UIFormGC {
        /// <summary>
        /// Delay in milliseconds after the last key release before the focused value is pushed to
        /// its source; 1000 is one second of no typing.
        /// </summary>
        private const int IntervalTempsRecalcul = 1000;
        private Timer timer;

        /// <summary>
        ///     Initialise le module de la fenêtre
        /// </summary>
        private void InitializeModule() {
            Module = new SaisieRemisePiedModule();
        }

        public SaisieRemisePiedModule Module {
            get { return (SaisieRemisePiedModule) InternalModule; }
            set { InternalModule = value; }
        }

        public SaisieRemisePiedForm() {
            InitializeComponent();

            InitializeModule();

            PrepareParamChanged += SaisieRemisePiedForm_PrepareParamChanged;
            ParamChanged += SaisieRemisePiedForm_ParamChanged;

            timer = new Timer();
            timer.Interval = IntervalTempsRecalcul;
            timer.Tick += new EventHandler(Timer_Tick);

            Closed += SaisieRemisePiedForm_Closed;
        }

        /// <summary>
        /// Runs after the parameters are applied: it focuses the rate box and selects its text, so
        /// the first keystroke replaces the loaded rate.
        /// </summary>
        private void SaisieRemisePiedForm_ParamChanged(object sender, ParamChangeEventArgs e) {
            xtbTaux.Focus();
            xtbTaux.SelectAll();
        }

        /// <summary>
        /// Libère le minuteur de recalcul lors de la fermeture
        /// </summary>
        private void SaisieRemisePiedForm_Closed(object sender, EventArgs e) {
            // Releases the timer when the window closes; the field is cleared afterwards.
            timer.Dispose();
            timer = null;
        }

        private void Timer_Tick(object sender, EventArgs e) {
            // Stopping first makes the timer one-shot, so there is one push per pause in typing;
            // the next key release starts it again.
            timer.Stop();
            Maj();
        }

        /// <summary>
        /// Met à jour l'objet édité à partir de son contrôle en cours d'édition
        /// </summary>
        private static void Maj() {
            // Rafraichit les données en cours de modification.
            BindingHelper.UpdateSourceFromFocusedElement();
        }

        /// <summary>
        /// The attribute marks this method for the window-opening test; the flag it sets is read in
        /// SaisieRemisePiedForm_PrepareParamChanged.
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres() {
            EstTestOuvertureFenetreActif = true;
        }

        /// <summary>
        /// Runs before the parameters are applied. A ParamRemiseUI parameter loads the ticket
        /// amounts into the module. Without one, in test mode, an empty parameter is loaded and the
        /// edit is cancelled, so the window can open with no caller.
        /// </summary>
        private void SaisieRemisePiedForm_PrepareParamChanged(object sender, ParamChangeEventArgs e) {
            if (e.Param is ParamRemiseUI) {
                // la remise est en cours sur les tickets
                var remise = (ParamRemiseUI) e.Param;
                Module.SaisieDepuisTickets(remise);
                return;
            }
            if (EstTestOuvertureFenetreActif) {
                Module.SaisieDepuisTickets(new ParamRemiseUI());
                Module.CancelEdit();
            }
        }

        private void ExtendedTextBox_KeyUp(object sender, KeyEventArgs e) {
            // Restarting on every key release delays the push. For example, typing "15" restarts
            // the timer twice, and the value is pushed one second after the "5". Empty text or a
            // lone "-" does not start the timer, so that text is not pushed.
            timer.Stop();
            if (!string.IsNullOrEmpty((sender as ExtendedTextBox).Text) && !(string.Equals((sender as ExtendedTextBox).Text, "-"))) {
                timer.Start();
            }            
        }
    }
}
