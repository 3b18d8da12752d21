using Lanlavik.Windows.PaveNumeric;
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Lanlavik.GC.GestionCom.TPV
{
    using Common.Entities;

	using Lanlavik.ComponentModel;
	using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;

    using Action = System.Action;
    using WinFormsTimer = System.Windows.Forms.Timer;

    /// <summary>
    /// Interaction logic for SaisieReglementTPVForm.xaml
    /// </summary>
    [UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.MiscellaneousClassic, "proxy utilisé pour le TPV")]
    public partial class SaisieReglementTPVForm : UIFormGC
    {
        private const int IntervalTempsRecalcul = 1000;
        private WinFormsTimer _timer;

        /// <summary>
        /// Initialiser le module
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieReglementTPVModule();
        }

        #region Properties

        /// <summary>
        /// Module associe au formulaire actuel
        /// </summary>
        public new SaisieReglementTPVModule Module
        {
            get
            {
                return (SaisieReglementTPVModule)InternalModule;
            }

            set
            {
                InternalModule = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieReglementTPVForm()
        {
            InitializeComponent();
            this._timer = new WinFormsTimer { Interval = IntervalTempsRecalcul };
            this._timer.Tick += this.Timer_Tick;
            this.PrepareParamChanged += this.SaisieReglementTPVForm_PrepareParamChanged;
            this.ParamChanged += this.SaisieReglementTPVForm_ParamChanged;
            this.Closed += this.SaisieReglementTPVForm_Closed;
        }
        #endregion
        #region Load / Closing

        /// <summary>
        /// Positionne le focus sur le montant en saisie simple
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void SaisieReglementTPVForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if(this.Module.CurrentItem.ModeSaisieReglement == ModeSaisieReglementEnum.Simple)
            {
                // Deferred to Loaded priority so the focus and selection are applied once the
                // simple amount field has been laid out after the parameters change.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    this.xETBMontantRgltSimple.Focus();
                    this.xETBMontantRgltSimple.SelectAll();
                }));
            }
        }

        /// <summary>
        /// Dechargement du module
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void SaisieReglementTPVForm_Closed(object sender, EventArgs e)
        {
            // The keypad flag is reset on close so it is not left shown for the next use of the
            // module.
            this.Module.AfficherClavierVisuelReference = false;
            // The timer is disposed and cleared on close; a KeyUp or tick arriving after this
            // would find it null.
            this._timer.Dispose();
            this._timer = null;
        }

        /// <summary>
        /// Charger données => prepareparamchanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void SaisieReglementTPVForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored and leave the current module in place.
            if (e.Param is ParamReglementUI)
            {
                ParamReglementUI param = (ParamReglementUI)e.Param;
                if (param.Contexte != null)
                {
                    // With a context, the module instance comes from that context rather than
                    // being created here; otherwise a new one is built.
                    this.Module = param.Contexte.InstanceFor<SaisieReglementTPVModule>(SaisieReglementTPVModule.Description);
                }
                else
                {
                    this.InitializeModule();
                }

                // Data loading happens during PrepareParamChanged, before ParamChanged reads
                // CurrentItem to decide where to put the focus.
                this.Module.ChargementDonnees(param);
            }
        }
        #endregion

        #region Événements
        /// <summary>
        /// SelectionChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the current item visible whenever the selection changes.
            this.xListViewRglt.ScrollIntoView(this.xListViewRglt.Items.CurrentItem);
        }
        
        /// <summary>
        /// Loaded TextBox montant règlement multiple
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event</param>
        private void XETBMontantRgltMultiple_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ExtendedTextBox).Focus();
            (sender as ExtendedTextBox).SelectAll();
        }

        /// <summary>
        /// Evenement ExtendedTextBox_KeyUp
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event</param>
        private void ExtendedTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Each key release restarts the one-second wait, so the recalculation only runs once
            // typing has paused for a full interval.
            this._timer.Stop();

            var text = (sender as ExtendedTextBox).Text;
            // No restart while the text is empty, a lone minus sign, or ends with the culture's
            // decimal separator or separator followed by 0, so "12," or "12,0" is not pushed to
            // the source mid-entry; the current UI culture is used, so the check follows the
            // display language.
            if (!string.IsNullOrEmpty(text) && !string.Equals(text, "-", StringComparison.Ordinal)
                                            && !text.EndsWith(CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator, StringComparison.Ordinal)
                                            && !text.EndsWith(CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator + "0", StringComparison.Ordinal))
            {
                this._timer.Start();
            }
        }

        /// <summary>
        /// Evenement tick du timer
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick fires once per pause instead of repeating every second.
            this._timer.Stop();
            Maj();
        }

        /// <summary>
        /// Déclenche la MAJ du texte tappé au clavier pour déclencher les calculs
        /// </summary>
        private static void Maj()
        {
            // Pushes the focused control's text into its binding source, which is what triggers
            // the totals to be recalculated; it acts on whichever element has focus when the tick
            // fires.
            BindingHelper.UpdateSourceFromFocusedElement();
        }

        /// <summary>
        /// Affiche le clavier visuel quand le contrôle reçoit le focus
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void ExtendedTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Affichage du clavier visuel
            this.Module.AfficherClavierVisuelReference = true;
        }

        #endregion
    }
}
