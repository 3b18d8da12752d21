/*
 * Drives the point-of-sale payment entry screen. ChargementDonnees keeps a private copy of the
 * payment parameters and creates a SaisieReglementUI whose defaults (mode, document copy, payment
 * modes, first payment line) come from that copy. Commands add, remove or top up payment lines.
 * Handlers on the amount property keep EcartGlobal, the running gap between the payments and the
 * document total, up to date. Validation asks for confirmation when a gap remains. On save, the
 * gap is spread over the lines, allocation movements are rebuilt for each line, and the document
 * and payments are saved only if the till is open.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.Afficheurs;
using Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Edits one SaisieReglementUI (CurrentItem/CurrentEntity), whose ModeSaisieReglement decides
    /// whether the screen works with a single prefilled payment line or with several lines the user
    /// adds.
    /// </summary>
    public class SaisieReglementTPVModule : UIItemModule<SaisieReglementUI, SaisieReglementUIView>
    {
        /// <summary>
        /// Visible only when there is at least one payment line and ResteDu is positive. The
        /// DependOn attributes re-evaluate it whenever ResteDu or the line count changes.
        /// </summary>
        [DependOn("CurrentItem.ResteDu")]
        [DependOn("CurrentItem.ReglementsUI.Count")]
        public Rights.RightType SolderResteDuRightType
        {
            get
            {
                return ((CurrentItem != null) && (CurrentItem.ReglementsUI.Any()) && (CurrentItem.ResteDu > 0)).VisibilityToRightType();
            }
        }

        /// <summary>
        /// Standard in multiple-payment mode. Lache otherwise, including when no item exists yet.
        /// </summary>
        public Rights.RightType ReglementMultipleRightType
        {
            get
            {
                if ((CurrentItem != null) && Equals(CurrentItem.ModeSaisieReglement, ModeSaisieReglementEnum.ReglementMultiple))
                {
                    return Rights.RightType.Standard;
                }
                return Rights.RightType.Lache;
            }
        }

        /// <summary>
        /// Standard in single-payment mode. Lache otherwise, including when no item exists yet.
        /// </summary>
        public Rights.RightType ReglementSimpleRightType
        {
            get
            {
                if ((CurrentItem != null) && Equals(CurrentItem.ModeSaisieReglement, ModeSaisieReglementEnum.ReglementSimple))
                {
                    return Rights.RightType.Standard;
                }
                return Rights.RightType.Lache;
            }
        }

        /// <summary>
        /// Standard only in single-payment mode when the first available payment mode's code
        /// matches the site's cash mode, ignoring case. Each read queries ModeReglementEspece,
        /// which calls the service again.
        /// </summary>
        public Rights.RightType ReglementEspecesRightType
        {
            get
            {
                if ((CurrentItem != null) && (Equals(CurrentItem.ModeSaisieReglement, ModeSaisieReglementEnum.ReglementSimple)) && String.Equals(CurrentItem.ModesReglements.FirstOrDefault().Code, ModeReglementEspece, StringComparison.OrdinalIgnoreCase))
                {
                    return Rights.RightType.Standard;
                }
                return Rights.RightType.Lache;
            }
        }

        public static ObjectDescription<SaisieReglementTPVModule> Description = new ObjectDescription<SaisieReglementTPVModule>(ObjectScope.Prototype);

        /// <summary>
        /// The module's own deep copy of the parameters, set by ChargementDonnees. It is null
        /// before that call, which is why the entity handlers test it before use.
        /// </summary>
        public ParamReglementUI ParamReglementCourant{get;set;}

        /// <summary>
        /// Requires ParamReglementCourant to be set, since its SiteId is read without a null check.
        /// </summary>
        [DependOn("ParamReglementCourant.SiteId")]
       public string ModeReglementEspece
        {
            get
            {
                // The value stays empty when the lookup fails or returns no value, so comparisons
                // against it then match no payment code that has text. CheckBusinessResult still
                // sees the result either way.
                string modeReglementEspece = String.Empty;
                BusinessResult<ParamGenCaisse> result = TPVDataProvider.ParamGenCaisseUIService.DonnerElementParSiteId(ParamReglementCourant.SiteId);
                if (result.Value != null && result.IsSuccess)
                {
                    modeReglementEspece = result.Value.ModeReglementEspece;
                }
                CheckBusinessResult(result);
                return modeReglementEspece;
            }
        }

        /// <summary>
        /// Cherche la devise courante
        /// </summary>
        public Devise DeviseCourante
        {
            get
            {
                Devise deviseCourante = null;
                BusinessResult result;
                // Each read performs a lookup through the cached currency service. SymboleDevise
                // and InitialisationReglementUI read this property twice, so they perform two
                // lookups.
                Devise devise = InstanceFor<DeviseUIService>(UIAncServiceCacheBase<DeviseUIService, string, Devise>.DefaultDescription).DonnerDeviseCourante(out result);
                if (result.IsSuccess && devise != null)
                {
                    deviseCourante = devise;
                }
                // A failed lookup is thrown here rather than returning null silently; null is
                // returned only when the call succeeds with no currency.
                ThrowBusinessResult(result);
                return deviseCourante;
            }
        }

        public string TitreFenetre
        {
            get
            {
                if (CurrentItem != null)
                {
                    if (Equals(CurrentItem.ModeSaisieReglement, ModeSaisieReglementEnum.ReglementMultiple))
                    {
                        return ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieReglementTPVForm.ReglementMultiple");
                    }
                    // The prefix resource and the current payment mode's label are joined with no
                    // separator between them, so any spacing must come from the resource text.
                    return string.Format(CultureInfo.InvariantCulture,"{0}{1}",ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieReglementTPVForm.Reglement"),CurrentItem.ModesReglements.CurrentItem.Libelle);
                }
                return ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieReglementTPVForm.Reglement");
            }
        }

        public string SymboleDevise
        {
            get
            {
                if (DeviseCourante != null)
                {
                    return DeviseCourante.Symbole;
                }
                return string.Empty;
            }
        }

        public bool AfficherClavierVisuelReference
        {
            get { return GetValue(AfficherClavierVisuelReferenceProperty); }
            set { SetValue(AfficherClavierVisuelReferenceProperty, value); }
        }

        /// <summary>
        /// Backing view property for AfficherClavierVisuelReference. It is only read and written
        /// through the accessor above.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<SaisieReglementUI>>.ViewValueProperty<SaisieReglementTPVModule, bool> AfficherClavierVisuelReferenceProperty = new ViewBase<ItemOfEntity<SaisieReglementUI>>.ViewValueProperty<SaisieReglementTPVModule, bool>("AfficherClavierVisuelReference");
        

        /// <summary>
        /// Handlers are attached through static members of the view types, so they run whenever
        /// those views raise the events. They all read this module's CurrentItem and
        /// ParamReglementCourant.
        /// </summary>
        public SaisieReglementTPVModule()
            : base()
        {
            SaisieReglementUIView.SaisieReglementUIViewInstance.SetDefaultValues += SaisieReglementUIViewInstance_SetDefaultValues;
            ReglementUIView.ReglementUIViewInstance.SetDefaultValues += ReglementUIViewInstance_SetDefaultValues;
            SaisieReglementUIView.SaisieReglementUIViewInstance.Initialized += SaisieReglementUIViewInstance_Initialized;
            ReglementUIView.MontantProperty.Changing += MontantProperty_Changing;
            ReglementUIView.MontantProperty.Changed += MontantProperty_Changed;
            SaisieReglementUIView.SaisieReglementUIViewInstance.Validating += SaisieReglementUIViewInstance_Validating;
            Manager.SaveExecuted += Manager_SaveExecuted;
        }

        /// <summary>
        /// Entry point before display; paramReglement must not be null. The customer display
        /// manager is detached before the deep copy so it is not cloned, then the same instance is
        /// reattached to the copy. The caller's paramReglement is left with ManagerAfficheurClient
        /// set to null.
        /// </summary>
        public void ChargementDonnees(ParamReglementUI paramReglement)
        {
            Requires.NotNull(paramReglement, "paramReglement");
            IManagerAfficheur managerAfficheurClient = paramReglement.ManagerAfficheurClient;
            paramReglement.ManagerAfficheurClient = null;
            ParamReglementCourant = new ParamReglementUI(paramReglement.Contexte);
            CloneableManager.DeepCopy(paramReglement, ParamReglementCourant);
            ParamReglementCourant.ManagerAfficheurClient = managerAfficheurClient;
            // Manager.Add raises Initialized and SetDefaultValues, which read
            // ParamReglementCourant, so the copy must be in place before this call.
            Manager.Add();
            // Single mode starts balanced because its one line is prefilled with MontantTTC.
            // Multiple mode starts owing the whole total: a TTC of 50 gives EcartGlobal −50, which
            // rises towards 0 as lines are entered.
            if (CurrentItem.ModeSaisieReglement == ModeSaisieReglementEnum.ReglementSimple)
            {
                CurrentItem.EcartGlobal = 0;
            }
            else
            {
                CurrentItem.EcartGlobal = -ParamReglementCourant.DocumentUI.MontantTTC;
            }
        }

        public ViewCommand SelectionnerModeReglementCommand
        {
            get { return GetValue(SelectionnerModeReglementCommandProperty); }
        }

        public static readonly ViewBase<ItemOfEntity<SaisieReglementUI>>.ViewCommandProperty<SaisieReglementTPVModule> SelectionnerModeReglementCommandProperty = new ViewBase<ItemOfEntity<SaisieReglementUI>>.ViewCommandProperty<SaisieReglementTPVModule>("SelectionnerModeReglementCommand", SelectionnerModeReglementCommandProperty_Execute);
    
        /// <summary>
        /// The command parameter is a payment mode code; a null or empty code does nothing. The
        /// mode is looked up in the entity's list ignoring case, and ControlerCptBq checks its bank
        /// account for the document's company and returns the account to use.
        /// </summary>
        private static void SelectionnerModeReglementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieReglementTPVModule> e)
        {
            string reglementCode = (string)e.Parameter;
            if (!string.IsNullOrEmpty(reglementCode))
            {
                ModeReglement modeReglement = e.EntityView.CurrentEntity.ModesReglements.Find(l => String.Equals(l.Code, reglementCode, StringComparison.OrdinalIgnoreCase));
                BusinessResult bResult = new BusinessResult();
                string compte = ModeReglementRules.ControlerCptBq(modeReglement, e.EntityView.CurrentEntity.DocumentUI.SocieteCode, bResult);
                if (!bResult.HasViolations())
                {
                    // Add raises ReglementUIViewInstance_SetDefaultValues, which fills id,
                    // currency, date and third party. The amount is left for the user, and
                    // entering it updates the gap through MontantProperty_Changed.
                    e.EntityView.CurrentItem.ReglementsUI.Add();
                    e.EntityView.CurrentItem.ReglementsUI.CurrentItem.BeginEdit();
                    e.EntityView.CurrentItem.ReglementsUI.CurrentItem.ModeReglementCode = reglementCode;
                    if (!string.IsNullOrEmpty(compte))
                    {
                        // The account is set only when the check returned one, so an empty result
                        // leaves whatever default the line already has.
                        e.EntityView.CurrentItem.ReglementsUI.CurrentItem.CptBq = compte;
                    }
                }
                else
                {
                    // When the check reports violations, no line is added and the violations are
                    // raised to the view.
                    e.EntityView.ThrowBusinessResult(bResult);
                }
            }
        }

        public ViewCommand SupprimerReglementCommand
        {
            get { return GetValue(SupprimerReglementCommandProperty); }
        }

        public static readonly ViewBase<ItemOfEntity<SaisieReglementUI>>.ViewCommandProperty<SaisieReglementTPVModule> SupprimerReglementCommandProperty = new ViewBase<ItemOfEntity<SaisieReglementUI>>.ViewCommandProperty<SaisieReglementTPVModule>("SupprimerReglementCommand", SupprimerReglementCommandProperty_Execute);       

        /// <summary>
        /// The guard tests SelectedItems, but the gap update and removal act on the current line.
        /// Calling MAJEcart with new amount 0 and old amount Montant undoes that line's
        /// contribution, using the same argument order as the Changed handler.
        /// </summary>
        private static void SupprimerReglementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieReglementTPVModule> e)
        {
            if (e.EntityView.CurrentItem.ReglementsUI.SelectedItems != null)
            {
                e.EntityView.CurrentItem.EcartGlobal = ReglementRules.MAJEcart(e.EntityView.CurrentItem.EcartGlobal, 0, e.EntityView.CurrentItem.ReglementsUI.CurrentItem.Montant);
                e.EntityView.CurrentItem.ReglementsUI.RemoveCurrentItem();
            }         
        }

        public ViewCommand SolderResteDuCommand
        {
            get { return GetValue(SolderResteDuCommandProperty); }
        }

        public static readonly ViewBase<ItemOfEntity<SaisieReglementUI>>.ViewCommandProperty<SaisieReglementTPVModule> SolderResteDuCommandProperty = new ViewBase<ItemOfEntity<SaisieReglementUI>>.ViewCommandProperty<SaisieReglementTPVModule>("SolderResteDuCommand", SolderResteDuCommandProperty_Execute);

        /// <summary>
        /// Adds ResteDu to the current line inside an edit, e.g. a line of 30 with 20 still due
        /// becomes 50. The assignment fires the Montant Changing and Changed handlers, which
        /// validate it and update EcartGlobal.
        /// </summary>
        private static void SolderResteDuCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieReglementTPVModule> e)
        {
            if (e.EntityView.CurrentItem.ReglementsUI.SelectedItems != null)
            {
                e.EntityView.CurrentItem.ReglementsUI.CurrentItem.BeginEdit();
                e.EntityView.CurrentItem.ReglementsUI.CurrentItem.Montant += e.EntityView.CurrentItem.ResteDu;
            }         
        }
        
        /// <summary>
        /// Copies the requested entry mode onto the new entity. The rest of the module, including
        /// ChargementDonnees, branches on this value.
        /// </summary>
        private void SaisieReglementUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SaisieReglementUI, SaisieReglementUIView> e)
        {
            if (ParamReglementCourant != null)
            {
                e.EntityView.ModeSaisieReglement = ParamReglementCourant.ModeSaisieReglementEnum;
            }           
        }
        
        /// <summary>
        /// Every payment line created through the lines collection gets its id, currency and
        /// document fields here. IsRecordable marks the new line as recordable.
        /// </summary>
        private void ReglementUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ReglementUI, ReglementUIView> e)
        {
            InitialisationReglementUI(e.NewEntity, CurrentEntity.DocumentUI);
            e.IsRecordable = true;
        }

        /// <summary>
        /// Runs during Manager.Add in ChargementDonnees. The document is deep-copied into a fresh
        /// DocumentUI so edits on this screen do not change the caller's document.
        /// </summary>
        private void SaisieReglementUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SaisieReglementUI, SaisieReglementUIView> e)
        {
            if (ParamReglementCourant != null)
            {
                e.NewEntity.EstFacture = ParamReglementCourant.EstFacture;
                e.NewEntity.DocumentUI = new DocumentUI();
                CloneableManager.DeepCopy(ParamReglementCourant.DocumentUI, e.NewEntity.DocumentUI);
                if (ParamReglementCourant.ModeSaisieReglementEnum == ModeSaisieReglementEnum.ReglementSimple)
                {
                    // This line is built directly rather than through the lines collection, so it
                    // is initialised explicitly and given the full TTC amount as its starting
                    // value.
                    ReglementUI reglementUI = new ReglementUI();
                    if (ParamReglementCourant.DocumentUI != null)
                    {
                        InitialisationReglementUI(reglementUI, ParamReglementCourant.DocumentUI);
                        reglementUI.Montant = ParamReglementCourant.DocumentUI.MontantTTC;
                    }
                    if (ParamReglementCourant.ModeReglement != null)
                    {
                        // In single mode the entity's payment-mode list holds only the preselected
                        // mode, which the cash rights and the window title then read.
                        e.NewEntity.ModesReglements.Add(ParamReglementCourant.ModeReglement);
                        reglementUI.ModeReglementCode = ParamReglementCourant.ModeReglement.Code;
                        BusinessResult bResult = new BusinessResult();
                        string compte = ModeReglementRules.ControlerCptBq(ParamReglementCourant.ModeReglement, ParamReglementCourant.DocumentUI.SocieteCode, bResult);
                        // The account is applied only when the check passes and returns a
                        // non-empty account; a failed check is handled by CheckBusinessResult and
                        // the line keeps no account.
                        if (CheckBusinessResult(bResult) && !string.IsNullOrEmpty(compte))
                        {
                            reglementUI.CptBq = compte;
                        }
                    }
                    e.NewEntity.ReglementsUI.Add(reglementUI);
                }
                else
                {
                    // Multiple mode offers every point-of-sale payment mode of the document's
                    // site, and starts with no payment lines.
                    BusinessResult<List<ModeReglement>> bResult = ReglementDataProvider.ModeReglementUIService.DonnerListeTPVParSiteId(e.NewEntity.DocumentUI.SiteId);
                    if (CheckBusinessResult(bResult) && bResult.Value != null)
                    {
                        e.NewEntity.ModesReglements.AddRange(bResult.Value);
                    }
                }
                e.IsRecordable = true;
            }           
        }
        
        /// <summary>
        /// Rejects zero or negative amounts by adding an error on the current line's amount. A null
        /// proposed value makes the lifted comparison false, so null is not rejected here.
        /// </summary>
        private void MontantProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ReglementUI, ReglementUIView, decimal?> e)
        {
            if (e.ProposedValue <= 0)
            {
                e.BusinessResult.AddError(() => CurrentItem.ReglementsUI.CurrentItem.Montant, BusinessErrorKindsCommon.ErreursCommunes.MontantNegatifOuZero, BusinessErrorResCommon.ErreursCommunes.MontantNegatifOuZero);
            }
        }

        /// <summary>
        /// Recomputes the gap after an amount change: fully in single mode, incrementally in
        /// multiple mode.
        /// </summary>
        private void MontantProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ReglementUI, ReglementUIView, decimal?> e)
        {
            if (CurrentItem.ModeSaisieReglement.Equals(ModeSaisieReglementEnum.ReglementSimple))
            {
                // Change is reset on every amount change, so switching away from a cash amount
                // leaves no stale change.
                CurrentItem.RenduMonnaie = decimal.Zero;
                // Change is computed only when the first line's code equals the cash code; this
                // comparison is case-sensitive. Example: TTC 42.50 and 50 tendered gives
                // RenduMonnaie 7.50, while 40 tendered gives a negative difference, so change
                // stays 0.
                if (ModeReglementEspece.Equals(CurrentItem.ReglementsUI.FirstOrDefault().ModeReglementCode))
                {
                    decimal? renduMonnaie = (e.CurrentValue - CurrentItem.DocumentUI.MontantTTC);
                    if (renduMonnaie > decimal.Zero)
                    {
                        CurrentItem.RenduMonnaie = renduMonnaie.Value;
                    }
                }                
                // CalculEcart receives the tendered amount, the total and the change, so a cash
                // overpayment that is returned as change is taken into account.
                CurrentItem.EcartGlobal = ReglementRules.CalculEcart(e.CurrentValue, CurrentItem.DocumentUI.MontantTTC, CurrentItem.RenduMonnaie);
                // The customer display shows the total, change, currency and payment mode. Its
                // failure never blocks the entry; it only offers to disable the display.
                if(ParamReglementCourant.UtiliseAfficheurClient)
                {
                   BusinessResult bResult = ParamReglementCourant.ManagerAfficheurClient.AfficherTotal(CurrentItem.DocumentUI.MontantTTC, CurrentItem.RenduMonnaie, CurrentItem.DocumentUI.Devise,CurrentItem.ReglementsUI.FirstOrDefault().ModeReglementCode,ModeReglementEspece);
                   if(!bResult.IsSuccess)
                   {
                       var buttons = new List<DialogButtonDescription>
                        {
                            new DialogButtonDescription
                            {
                                Button = DialogHostFlags.No,
                                Content = ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.BoutonDesactiver"),
                                WindowDialogResult = false
                            },
                            new DialogButtonDescription
                            {
                                Button = DialogHostFlags.Cancel
                            }
                        };
                        // The No button, labelled with the disable text, turns the display off for
                        // this screen and saves that setting with the display's communication
                        // channel name. Cancel keeps the display enabled for the next change.
                        if(DialogBox.ShowMessage(bResult.GetAllViolationMessages()+Environment.NewLine+ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.DesactiverAfficheur"),buttons)==DialogResult.No)
                        {
                             ParamReglementCourant.UtiliseAfficheurClient = false;
                             ParamAfficheurUIRules.SauverParametres(ParamReglementCourant.UtiliseAfficheurClient,ParamReglementCourant.ManagerAfficheurClient.NomSupportCommunication);
                        }
                   }
                }
            }
            else
            {
                // MAJEcart adjusts the running gap by the difference between the new and old
                // amount of the changed line, so the gap stays consistent without summing all
                // lines.
                CurrentItem.EcartGlobal = ReglementRules.MAJEcart(CurrentItem.EcartGlobal, e.CurrentValue, e.OldValue);
            }
        }

        /// <summary>
        /// Each failed check adds one UI violation and returns, so at most one reason is reported
        /// per validation.
        /// </summary>
        private void SaisieReglementUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SaisieReglementUI, SaisieReglementUIView> e)
        {
            if (CurrentItem.ModeSaisieReglement == ModeSaisieReglementEnum.ReglementMultiple)
            {
                if (CurrentItem.ReglementsUI.Count == 0)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Reglement.AucunReglement, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reglement.AucunReglement).SetUIViolationRender();
                    return;
                }
                // A line left at 0 is refused even though the Changing handler already rejects
                // amounts of zero or below, because a line added by the select command may never
                // have had its amount set.
                if (CurrentItem.ReglementsUI.ToList().Find(l => l.Montant == 0) != null)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Reglement.ReglementAZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reglement.ReglementAZero).SetUIViolationRender();
                    return;
                }
                // A confirmation is required when a gap remains, unless the payment is partial and
                // the gap is negative (still owing). Any overpayment always needs confirmation,
                // and Cancel blocks the save.
                if (CurrentItem.EcartGlobal != 0 && (!CurrentItem.ReglementPartiel.Value || CurrentItem.EcartGlobal > 0))
                {
                    if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieReglementTPVForm.GenererEcartRglt", CurrentItem.EcartGlobal), MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Reglement.NePasGenererEcart, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reglement.NePasGenererEcart).SetUIViolationRender();
                        return;
                    }
                }
            }
            else
            {
                BusinessResult bResult;
                // Single mode compares the absolute gap with the configured maximum. Example:
                // maximum 0.05 and gap −0.10 gives 0.10 > 0.05, so the user is asked. If the
                // parameter cannot be read, no check is made and no error is added.
                double ecartMaxParametrable = ReglementInteropServiceProxy.Instance.DonnerParamRgltMontantEcart(out bResult);
                if (bResult.IsSuccess)
                {
                    decimal valEcartMaxParametrable = Convert.ToDecimal(ecartMaxParametrable);
                    if (valEcartMaxParametrable < Math.Abs(CurrentItem.EcartGlobal.Value))
                    {
                        if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieReglementTPVForm.EcartSupParam", ecartMaxParametrable), MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Reglement.NePasGenererEcart, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Reglement.NePasGenererEcart).SetUIViolationRender();
                        }
                    }
                }
            }
        }        

        /// <summary>
        /// Runs after the manager's save command. It turns the on-screen gap into per-line gap
        /// amounts and allocation movements, then performs the actual server saves.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            var reglementsInterop = new List<ReglementInterop>();
            // Restarts the ticket-saving timer of the calling ticket screen before anything else,
            // whatever the save outcome.
            DeclencherChronoEnregistrementTicketSuiteReglement();
            if (CurrentItem.ModeSaisieReglement == ModeSaisieReglementEnum.ReglementSimple)
            {
                //En mode rglt simple on enregistre l'ecart tel que
                CurrentEntity.ReglementsUI.FirstOrDefault().Montant -= CurrentItem.RenduMonnaie;
                // The kept amount is the amount tendered minus the change returned, e.g. 50 − 7.50
                // = 42.50, and the whole gap is attached to the only line.
                CurrentEntity.ReglementsUI.FirstOrDefault().Ecart = CurrentItem.EcartGlobal.Value;
            }
            else
            {
                if (CurrentItem.EcartGlobal > decimal.Zero)
                {
                    //si ecart positif on itère grace au for avec une boucle while
                    for (int i = CurrentEntity.ReglementsUI.Count - 1; (i >= 0 && CurrentItem.EcartGlobal > decimal.Zero); i--)
                    {
                        decimal ecartCourant = CurrentItem.EcartGlobal.Value;
                        CurrentItem.EcartGlobal -= CurrentEntity.ReglementsUI[i].Montant;
                        if (CurrentItem.EcartGlobal <= decimal.Zero)
                        {
                            CurrentEntity.ReglementsUI[i].Ecart = ecartCourant;
                        }
                        //cas ou l'ecart global est supérieur au montant du dernier règlement en cas de règlements multiples
                        else
                        {
                            CurrentEntity.ReglementsUI[i].Ecart = CurrentEntity.ReglementsUI[i].Montant;
                        }
                    }
                }
                // sinon si pas de règlement partiel, on applique l'écart au dernier règlement
                else if (!CurrentEntity.ReglementPartiel.GetValueOrDefault())
                {
                    // Le dernier règlement récupère l'écart pour équilibrer la somme
                    CurrentEntity.ReglementsUI.LastOrDefault().Ecart = CurrentItem.EcartGlobal.Value;
                }
                //sinon on n'applique pas d'écart
                else
                {
                    CurrentEntity.ReglementsUI.LastOrDefault().Ecart = 0;
                }
            }
            // Allocations are cleared and rebuilt on each save, so repeated saves do not
            // accumulate movements. Each line gets one allocation for the document and at most one
            // for its gap.
            foreach (ReglementUI reg in CurrentEntity.ReglementsUI)
            {
                reg.Affectations.Clear();

                // ajout de l'affectation classique (montant regle)
                var affectationSimple = new MvtAffectation();
                affectationSimple.NrAffectation = 1;
                affectationSimple.Dt = reg.Dt;
                affectationSimple.TiersId = CurrentEntity.DocumentUI.TiersId;
                affectationSimple.DocumentId = CurrentEntity.DocumentUI.Id;
                // A positive gap is removed from the amount allocated to the document, e.g.
                // Montant 30 with Ecart 5 allocates 25. A negative gap leaves the full amount
                // allocated.
                affectationSimple.Montant= reg.Ecart > decimal.Zero ? reg.Montant - reg.Ecart : reg.Montant;
                affectationSimple.NatureMvt = ReglementCst.MvtNatureCode.AffectationRglt;
                reg.Affectations.Add(affectationSimple);

                // ajout de l'affectation d'ecart
                if (reg.Ecart != decimal.Zero)
                {
                    var affectationEcart = new MvtAffectation();
                    affectationEcart.Dt = reg.Dt;
                    affectationEcart.TiersId = CurrentEntity.DocumentUI.TiersId;
                    // An overpayment is recorded as TropRegle with no document id. An underpayment
                    // is recorded as TropPeuRegle against the document, with the sign flipped so
                    // the amount is positive, e.g. Ecart −2 gives 2.
                    if (reg.Ecart > decimal.Zero)
                    {
                        affectationEcart.Montant = reg.Ecart;
                        affectationEcart.NatureMvt = ReglementCst.MvtNatureCode.TropRegle;
                    }
                    else
                    {
                        affectationEcart.DocumentId = CurrentEntity.DocumentUI.Id;
                        affectationEcart.Montant = -reg.Ecart;
                        affectationEcart.NatureMvt = ReglementCst.MvtNatureCode.TropPeuRegle;
                    }
                    reg.Affectations.Add(affectationEcart);
                }

                // The line is converted only after its allocations are rebuilt, so the converted
                // payments carry the new movements.
                reglementsInterop.Add(ReglementUITransformation.ReglementUIVersReglementInterop(reg));
            }

            if (reglementsInterop.Count > 0)
            {
                // The document records the first line's payment mode as its own.
                CurrentEntity.DocumentUI.ModeReglement = reglementsInterop[0].ModeReglementCode;
            }
            BusinessResult result;
            //sauvegarde du document
            bool estOuverte = ServiceProviderHelper<ICaisseService>.Instance.EstOuverteCaisseParSiteId(CurrentEntity.DocumentUI.SiteId, CurrentEntity.DocumentUI.Dt, out result);
            if (result.IsSuccess)
            {
                if (estOuverte)
                {
                    BusinessResult docResult;
                    DocumentInteropServiceProxy.Instance.SauverDocumentPreCalcule(DocumentUITransformation.DocumentUIVersDocument(CurrentEntity.DocumentUI), out docResult);
                    result.Merge(docResult);
                    if (result.IsSuccess)
                    {
                        BusinessResult rglResult;
                        ReglementInteropServiceProxy.Instance.SauverListeReglement(reglementsInterop, out rglResult);
                        result.Merge(rglResult);
                    }
                }
                else
                {
                    //invalidation liste Journee caisse
                    InstanceFor<JourneeCaisseUIService>(UIAncServiceCacheBase<JourneeCaisseUIService, Guid, TPVJourneeCaisse>.DefaultDescription).InvaliderListe();
                    // With a closed till nothing is saved. The cached list of till days is
                    // invalidated and the till-opening function is loaded instead.
                    GestionComDroit.Instance.ChargerFonction(GestionComDroitCst.TPVCaisseOuvertureFenetre);
                }
            }
            // Any accumulated violation is raised here, and the event's success flag mirrors the
            // merged result.
            ThrowBusinessResult(result);
            e.Success = result.IsSuccess;
        }

        /// <summary>
        /// A null line is ignored. Each call assigns a new id and always marks the line as
        /// point-of-sale entry. Currency is copied only when one is found, and document fields are
        /// copied only when a document is given.
        /// </summary>
        private void InitialisationReglementUI(ReglementUI reglementUI, DocumentUI documentUI)
        {
            if (reglementUI != null)
            {
                reglementUI.Id = Guid.NewGuid();
                if (DeviseCourante != null)
                {
                    reglementUI.DeviseCode = DeviseCourante.Code;
                }
                if (documentUI != null)
                {
                    reglementUI.Dt = documentUI.Dt;
                    reglementUI.SocieteId = documentUI.SocieteId;
                    reglementUI.TiersId = documentUI.TiersId;
                    reglementUI.SiteId = documentUI.SiteId;
                }
                reglementUI.ModeSaisie = Reglements.ReglementCst.ModeSaisie.TPV;
            }
        }

        /// <summary>
        /// Only a calling SaisieTicketModule has its ticket-saving timer restarted. Other calling
        /// contexts are left untouched.
        /// </summary>
        private void DeclencherChronoEnregistrementTicketSuiteReglement()
        {
            if (ParamReglementCourant.Contexte is SaisieTicketModule)
            {
                (ParamReglementCourant.Contexte as SaisieTicketModule).ChronometreEnregistrementTicket.Restart();                
            }            
        }

        /// <summary>
        /// Resolved through InstanceFor on every access rather than stored in a field.
        /// </summary>
        public ReglementDataProvider ReglementDataProvider
        {
            get { return InstanceFor<ReglementDataProvider>(DataProviderGCBase<ReglementDataProvider, ReglementRequetesCache>.DefaultDescription); }
        }

        /// <summary>
        /// Resolved through InstanceFor on every access. ModeReglementEspece uses it for each
        /// cash-mode lookup.
        /// </summary>
        public TPVDataProvider TPVDataProvider
        {
            get { return InstanceFor<TPVDataProvider>(DataProviderGCBase<TPVDataProvider, TPVRequetesCache>.DefaultDescription); }
        }

    }

}
