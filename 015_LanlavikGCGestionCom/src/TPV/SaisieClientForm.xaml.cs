/*
 * Code-behind for a touch-screen client entry form that links its billing postal-code and city
 * fields to a commune lookup owned by its module. The constructor creates the module and attaches
 * focus, key and list-button handlers to those two fields. When exactly one of the two fields is
 * filled, leaving it queries the address provider and either completes the other field on a single
 * match or opens the commune lookup. F4 opens the lookup directly. The form and module share
 * ParamsLookupAdrFactCpVille and the two saved values, which stop a repeat query while the text
 * has not changed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV.SaisieClient;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Touch;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieClientForm
    {
        private void InitializeModule()
        {
            // Every handler below goes through Module, so the module has to exist before any of
            // them can fire.
            Module = new SaisieClientModule();
        }

        /// <summary>
        /// The getter casts InternalModule, so reading it after another module type was stored
        /// throws InvalidCastException.
        /// </summary>
        public SaisieClientModule Module
        {
            get
            {
                return (SaisieClientModule) InternalModule;
            }

            set
            {
                InternalModule = value;
            }
        }

        public SaisieClientForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the named controls exist, and before the handlers
            // are attached so Module is never null inside them.
            InitializeModule();
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieClientForm_PrepareParamChanged);
            xCodePostalFact.LostKeyboardFocus += XCodePostalFact_LostKeyboardFocus;
            xCodePostalFact.ListButtonClick += MajParamsLookupCpVilleAdrFact;
            xVilleFact.LostKeyboardFocus += XVilleFact_LostKeyboardFocus;
            xVilleFact.ListButtonClick += MajParamsLookupCpVilleAdrFact;
            xCodePostalFact.KeyDown += XLibelleLookupCodePostalFact_KeyDown;
            xVilleFact.KeyDown += XLibelleLookupVilleFact_KeyDown;
            // Focus is posted at Loaded priority so it is applied once layout has completed rather
            // than inside the constructor.
            this.Dispatcher.BeginInvoke((System.Action)(() => { xSaisieNom.Focus(); }), DispatcherPriority.Loaded);
            this.Loaded += SaisieClientForm_Loaded;
            this.Unloaded += SaisieClientForm_Unloaded;
        }

        private void SaisieClientForm_Unloaded(object sender, RoutedEventArgs e)
        {
            // Hides the on-screen keyboard once the form leaves the visual tree.
            VisualKeyBoardHelper.Minimize();
        }

        private void SaisieClientForm_Loaded(object sender, RoutedEventArgs e)
        {
            Window win = Window.GetWindow(this.xVilleFact);
            // The window is only known after Loaded, so the shift below waits for the window's
            // first render.
            win.ContentRendered += Win_ContentRendered;
        }

        private void Win_ContentRendered(object sender, EventArgs e)
        {
            Window win = sender as Window;
            if (win != null)
            {
                // Shifts the host window up by 20 pixels and then unsubscribes, so the shift
                // happens only once per window.
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, 20);
                win.ContentRendered -= Win_ContentRendered;
            }
        }

        /// <summary>
        /// Prepares the lookup filter before the list button opens it. With both fields filled the
        /// filter is cleared to empty strings, so the lookup opens without a city or postal-code
        /// restriction.
        /// </summary>
        private void MajParamsLookupCpVilleAdrFact(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.xVilleFact.Text) && !string.IsNullOrEmpty(this.xCodePostalFact.Text))
            {
                this.Module.ParamsLookupAdrFactCpVille.CP = string.Empty;
                this.Module.ParamsLookupAdrFactCpVille.Ville = string.Empty;
                return;
            }

            // Only a changed value is copied. It is also stored as the saved value, so a later
            // focus loss with the same text does not query again.
            if(this.Module.ParamsLookupAdrFactCpVille.Ville != this.xVilleFact.Text)
            { 
                this.Module.ParamsLookupAdrFactCpVille.Ville = this.xVilleFact.Text;
                this.Module._VilleFactSauvegarde = this.xVilleFact.Text;
            }

            if (this.Module.ParamsLookupAdrFactCpVille.CP != this.xCodePostalFact.Text)
            {
                this.Module.ParamsLookupAdrFactCpVille.CP = this.xCodePostalFact.Text;
                this.Module._CodePostalFactSauvegarde = this.xCodePostalFact.Text;
            }
        }

        private void SaisieClientForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A client passed in as a parameter, for example from a ticket, replaces the client
            // being entered.
            if (e.Param is Tiers.Client)
            {
                Tiers.Client clt = e.Param as Tiers.Client;
                Module.SaisieDepuisTicket(clt);
            }
        }

        private void XVilleFact_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Queries only when a city is typed, the postal code is empty and the city differs
            // from the last one handled. Leaving the field twice with the same text queries once.
            if (!string.IsNullOrEmpty(xVilleFact.Text) && string.IsNullOrEmpty(xCodePostalFact.Text)
                && Module._VilleFactSauvegarde != this.xVilleFact.Text)
            {
                Module._VilleFactSauvegarde = this.xVilleFact.Text;
                // With no country selected, the filter uses an empty ISO code.
                string s_PaysCodeIso = string.Empty;
                if (this.xPays.SelectedKey != null)
                {
                    s_PaysCodeIso = this.xPays.SelectedKey.ToString();
                }
                BusinessResult<List<City>> villesByCP = Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription)
                                                              .GetCitiesCommencantParCPOuVille(new LocationFilter { City = xVilleFact.Text, CountryCodeISO = s_PaysCodeIso });
                if (Module.CheckBusinessResult(villesByCP))
                {
                    // A single match fills the postal code directly, and no lookup is shown.
                    if (villesByCP.Value != null && villesByCP.Value.Count == 1)
                    {
                        this.xCodePostalFact.Text = villesByCP.Value[0].PostalCode;
                        return;
                    }
                    // Zero or several matches open the lookup filtered on the city alone. If
                    // CheckBusinessResult fails, nothing opens, but the saved city has already
                    // been updated, so the same text is not queried again.
                    if (villesByCP.Value == null || villesByCP.Value.Count == 0 || villesByCP.Value.Count > 1)
                    {
                        Module.ParamsLookupAdrFactCpVille.CP = null;
                        Module.ParamsLookupAdrFactCpVille.Ville = xVilleFact.Text;
                        Module.OuvertureLookupCommune();
                    }
                }
            }
        }

        private void XCodePostalFact_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Mirrors the city handler: queries only when the postal code is typed, the city is
            // empty and the code differs from the last one handled.
            if (string.IsNullOrEmpty(this.xVilleFact.Text) && !string.IsNullOrEmpty(this.xCodePostalFact.Text)
                && Module._CodePostalFactSauvegarde != this.xCodePostalFact.Text)
            {
                Module._CodePostalFactSauvegarde = this.xCodePostalFact.Text;
                string s_PaysCodeIso = string.Empty;
                if (this.xPays.SelectedKey != null)
                {
                    s_PaysCodeIso = this.xPays.SelectedKey.ToString();
                }
                BusinessResult<List<City>> cpByVille = Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription)
                                                             .GetCitiesCommencantParCPOuVille(new LocationFilter { PostalCode = xCodePostalFact.Text, CountryCodeISO = s_PaysCodeIso });
                if (Module.CheckBusinessResult(cpByVille))
                {
                    // A single match fills the city name.
                    if (cpByVille.Value != null && cpByVille.Value.Count == 1)
                    {
                        this.xVilleFact.Text = cpByVille.Value[0].Name;
                        return;
                    }
                    // Zero or several matches open the lookup filtered on the postal code alone.
                    if (cpByVille.Value == null || cpByVille.Value.Count == 0 || cpByVille.Value.Count > 1)
                    {
                        Module.ParamsLookupAdrFactCpVille.CP = xCodePostalFact.Text;
                        Module.ParamsLookupAdrFactCpVille.Ville = null;
                        Module.OuvertureLookupCommune();
                    }
                }
            }
        }

        private void XLibelleLookupVilleFact_KeyDown(object sender, KeyEventArgs e)
        {
            // F4 always opens the lookup filtered on the city text, whatever the saved values are.
            if (e.Key == Key.F4)
            {
                Module.ParamsLookupAdrFactCpVille.CP = null;
                Module.ParamsLookupAdrFactCpVille.Ville = this.xVilleFact.Text;
                Module.OuvertureLookupCommune();
            }
        }

        private void XLibelleLookupCodePostalFact_KeyDown(object sender, KeyEventArgs e)
        {
            // F4 always opens the lookup filtered on the postal-code text.
            if (e.Key == Key.F4)
            {
                Module.ParamsLookupAdrFactCpVille.CP = this.xCodePostalFact.Text;
                Module.ParamsLookupAdrFactCpVille.Ville = null;
                Module.OuvertureLookupCommune();
            }
        }
    }
}
