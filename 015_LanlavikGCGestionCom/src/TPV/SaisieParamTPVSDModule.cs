/*
 * Edits this workstation's TPV settings: the scale link, the customer display and its COM port,
 * the virtual keyboard, and the invoice and ticket printer names. The constructor hooks default
 * values, first-move and save, then moves to the first item. The first-move handler loads every
 * setting from its rules class into a new ParamCaisseSDUI. Saving writes the settings back through
 * the same rules classes. Three rights properties, recomputed through DependOn, grant or deny the
 * port lookup, the test button and the display option based on current values. Two view commands
 * test the chosen COM port and open the contextual help page for these settings.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using Lanlavik.GC.GestionCom.TPV.SaisieParamTPVSD;
using GD = Lanlavik.GC.GestionCom.TPV.SaisieParamTPVSD.ParamCaisseSDUIView;
using System.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    using Parameters = Lanlavik.Progiciel.Windows.Parameters;
    /// <summary>
    /// Saisie param TPVSDModule de Lanlavik.GC.GestionCom
    /// </summary>
    public class SaisieParamTPVSDModule : UIItemModule<ParamCaisseSDUI, GD>
    {
        #region #Constructor

        /// <summary>
        /// Constructeur de SaisieParamTPVSDModule
        /// </summary>
        public SaisieParamTPVSDModule()
        {
            // Any new entity gets a non-null LienBalanceParametres, which AccesUtiliseAfficheur
            // and SauverParametrage dereference without a null check.
            GD.ParamCaisseSDUIViewInstance.SetDefaultValues += ParamCaisseSDUIViewInstance_SetDefaultValues;
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            // The handlers are subscribed before this call, so a FirstExecuted raised by the move
            // reaches ChargerParametrage.
            Manager.MoveCurrentToFirst();
        }

        private void Manager_SaveExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            SauverParametrage();
            // Success is reported once SauverParametrage returns; failures are left to the
            // CheckBusinessResult call inside it.
            e.Success = true;
        }

        private void Manager_FirstExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            ChargerParametrage();
        }

        private void ParamCaisseSDUIViewInstance_SetDefaultValues(object sender, Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ParamCaisseSDUI, GD> e)
        {
            e.NewEntity.LienBalanceParametres = new ParamLienBalance();
        }
        #endregion

        #region #Constantes

        /// <summary>
        /// Static command descriptors. Their handlers are static and reach the module's data
        /// through e.EntityView.
        /// </summary>
        public static readonly Windows.Data.Internal.ViewBase<ItemOfEntity<ParamCaisseSDUI>>.ViewCommandProperty<SaisieParamTPVSDModule> TesterPortComCommandProperty = new Windows.Data.Internal.ViewBase<ItemOfEntity<ParamCaisseSDUI>>.ViewCommandProperty<SaisieParamTPVSDModule>("TesterPortComCommand", TesterPortComCommandProperty_Execute);
        public static readonly Windows.Data.Internal.ViewBase<ItemOfEntity<ParamCaisseSDUI>>.ViewCommandProperty<SaisieParamTPVSDModule> EnSavoirPlusCommandProperty = new Windows.Data.Internal.ViewBase<ItemOfEntity<ParamCaisseSDUI>>.ViewCommandProperty<SaisieParamTPVSDModule>("EnSavoirPlusCommand", EnSavoirPlusCommandProperty_Execute);

        #endregion #Constantes

        #region "Méthodes"

        /// <summary>
        /// Builds a complete new entity and replaces CurrentEntity with it, instead of updating the
        /// existing one field by field.
        /// </summary>
        private void ChargerParametrage()
        {
            // Charger les autres paramètres
            ParamCaisseSDUI paramCaisseSDUI = new ParamCaisseSDUI();
            paramCaisseSDUI.LienBalanceParametres = LienBalanceUIRules.ChargerParamLienBalance();
            paramCaisseSDUI.UtiliseAfficheur = ParamAfficheurUIRules.ChargerParamUtiliseAfficheur();
            paramCaisseSDUI.NomPortCom = ParamAfficheurUIRules.ChargerParamPortCom();

            // The keyboard setting comes from the application UI parameters rather than from a
            // rules class, and SauverParametrage writes it back there.
            paramCaisseSDUI.ActiverClavierVisuel = Parameters.Default.UI.CanDisplayVirtualKeyboard;
            paramCaisseSDUI.NomImprimanteFacture = ChoixNomImprimanteTPVUIRules.ChargerNomImprimanteFacture();
            paramCaisseSDUI.NomImprimanteTicket = ChoixNomImprimanteTPVUIRules.ChargerNomImprimanteTicket();
            CurrentEntity = paramCaisseSDUI;
        }

        private void SauverParametrage()
        {
            // Pour activer ou désactiver le clavier visuel
            if (CurrentItem.ActiverClavierVisuel.HasValue && CurrentItem.ActiverClavierVisuel != Parameters.Default.UI.CanDisplayVirtualKeyboard)
            {
                Parameters.Default.UI.CanDisplayVirtualKeyboard = CurrentItem.ActiverClavierVisuel;
                Windows.Touch.Behavior.ExtendedTextBoxTouchBehavior.DisplayKeyboard = CurrentItem.ActiverClavierVisuel.Value;
            }
            Data.BusinessResult result;
            // UtiliseAfficheur.Value requires the flag to be set.
            ParamAfficheurUIRules.SauverParametres(CurrentItem.UtiliseAfficheur.Value, CurrentItem.NomPortCom);
            // Only the scale-link result is checked. It is checked after the printer names are
            // saved, so the display and printer settings are written even when this result fails.
            result = LienBalanceUIRules.SauverParamLienBalance(CurrentItem.LienBalanceParametres.UpdatingEntity);
            ChoixNomImprimanteTPVUIRules.SauverChoixNomImprimantes(CurrentItem.NomImprimanteFacture, CurrentItem.NomImprimanteTicket);
            CheckBusinessResult(result);
        }

        [Data.DependOn("CurrentItem.UtiliseAfficheur")]
        public RightType AccesPortsComLookup
        {
            get
            {
                // The port lookup is writable only while the display is in use; a null
                // UtiliseAfficheur cannot be read here.
                return CurrentItem.UtiliseAfficheur.Value ? RightType.Writable : RightType.Denied;
            }
        }

        [Data.DependOn("CurrentItem.UtiliseAfficheur")]
        [Data.DependOn("CurrentItem.NomPortCom")]
        public RightType AccesBoutonTester
        {
            get
            {
                // Both conditions are needed. For example, UtiliseAfficheur true with NomPortCom
                // empty gives Denied, and with a port name set gives Writable.
                return CurrentItem.UtiliseAfficheur.Value && !Data.EnumerableHelper.IsNullOrEmpty(CurrentItem.NomPortCom) ? RightType.Writable : RightType.Denied;
            }
        }

        [Data.DependOn("CurrentItem.LienBalanceParametres.UtiliseLienBalance")]
        public RightType AccesUtiliseAfficheur
        {
            // Denied only when the scale link is used and LienBalanceHelper reports its module
            // active. A used link with an inactive module leaves the display option writable.
            get { return (CurrentItem.LienBalanceParametres.UtiliseLienBalance.Value && LienBalanceHelper.EstLienBalanceModuleActif()) ? RightType.Denied : RightType.Writable; }
        }

        #endregion

        #region ViewCommands

        public ViewCommand TesterPortComCommand
        {
            get { return GetValue(TesterPortComCommandProperty); }
        }

        private static void TesterPortComCommandProperty_Execute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<SaisieParamTPVSDModule> e)
        {
            // Tests the port name currently shown, even if it has not been saved yet.
            Data.BusinessResult result = ParamAfficheurUIRules.TesterPortComAfficheur(e.EntityView.CurrentItem.NomPortCom);
            // A success shows a confirmation message; a failure shows the result's violations.
            if (result.IsSuccess)
            {
                DialogBox.ShowMessage("GestionCom.TPV.SaisieParamGenCaisseForm.MessageTest", MessageBoxButton.OK);
            }
            else
            {
                Windows.Data.UIBusinessResultHelper.ShowViolations(result, false);
            }
        }

        public ViewCommand EnSavoirPlusCommand
        {
            get { return GetValue(EnSavoirPlusCommandProperty); }
        }

        private static void EnSavoirPlusCommandProperty_Execute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<SaisieParamTPVSDModule> e)
        {
            // Opens the ParamTPVPoste entry of the contextual help.
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.ParamTPVPoste);
        }

        #endregion
    }
}
