/*
 * Hosts the travail-à-façon entry screen. The constructor builds the module, binds the navigation
 * list to xUC and subscribes to parameter changes. A ModeSaisieTravailFaconEnum parameter
 * initialises the module in that mode, unless the module already holds a different mode; in that
 * case a warning is shown and the module is left unchanged.
 */
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Stock.SaisieTravailAFacon;
using System.Windows.Input;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Description: Saisie du travail à façon
	/// </summary>
	[UIFormProxyOpenerCategoryAttribute(UIFormProxyOpenerCategory.Aucune, "Cause une plante dans le test d'ouverture des fenêtre à cause de l'enum Mode de saisie")]
	public partial class SaisieTravailAFaconForm : UIFormGC
	{
		private void InitializeModule()
		{
			Module = UIModuleFactory.CreateModule<SaisieTravailAFaconModule>();
		}
		/// <summary>
		/// Gets or sets the module SaisieTravailAFaconModule.
		/// </summary>
		public new SaisieTravailAFaconModule Module { get { return (SaisieTravailAFaconModule)base.InternalModule; } set { base.InternalModule = value; } }

		/// <summary>
		/// Constructeur
		/// </summary>
		public SaisieTravailAFaconForm()
		{
			InitializeComponent();
            InitializeModule();
			// This needs InitializeModule to have run first, because Module is null before then
			// and Module.Manager would throw.
			this.xUC.DataContext = this.Module.Manager.ListeNavigation;
            PrepareParamChanged += SaisieTravailAFaconForm_PrepareParamChanged;
		}

	    private void SaisieTravailAFaconForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
	    {
            if (e.Param is ModeSaisieTravailFaconEnum)
            {
                ModeSaisieTravailFaconEnum newMode = (ModeSaisieTravailFaconEnum)e.Param;
                // With no mode set yet, or the same mode requested again, execution reaches
                // InitialiserModule, so a repeated request re-initialises the module.
                if (Module.ModeSaisie.HasValue)
                {
                    if (Module.ModeSaisie.Value != newMode)
                    {
                        // The requested mode is passed here, so the message shown depends on
                        // newMode rather than on Module.ModeSaisie.
                        AfficherWarningSaisieDejaOuverte(newMode);
                        return;
                    }
                }
                Module.InitialiserModule(newMode);
            }
	    }

	    private static void AfficherWarningSaisieDejaOuverte(ModeSaisieTravailFaconEnum modeSaisieDejaOuverte)
	    {
            // Mode values not listed here show no warning.
            switch (modeSaisieDejaOuverte)
            {
                case ModeSaisieTravailFaconEnum.ModeReinegrationCooperative:
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.MsgReintegrationCoopDejaOuvert"));
                    break;
                case ModeSaisieTravailFaconEnum.ModeTravailAFacon:
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.MsgTravailAFaconDejaOuvert"));
                    break;
            } 
	    }

        /// <summary>
		/// Gets a value indicating whether the form is scrollable by default.
		/// </summary>
		public override bool IsScrollableDefault { get { return false; } }
	    
        private void RadioButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preview handlers tunnel before the radio button's own mouse handling, so editing
            // begins before its value can change.
            Module.CurrentItem.BeginEdit();
        }
    }
}
