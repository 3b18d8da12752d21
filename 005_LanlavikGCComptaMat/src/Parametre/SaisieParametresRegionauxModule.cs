/*
 * Lets the user edit a regional parameter set (ParamRegion) and its details, including the print
 * forms used by each regulatory report. The constructor takes a snapshot of the France flag from
 * the shared application context and hooks the manager's save event. It then fills the print-form
 * combo lists through the interop proxy and attaches a validation handler to the shared details
 * view instance. Finally it attaches one Initialize handler per print-form lookup, so each lookup
 * is filtered to a single form type. EstDematDRM and EntrFiscId are set from outside: the first
 * drives validation and visibility, the second is passed to every service load and save. After a
 * successful save of a non-Lanlavik set, ModifierParametres asks for confirmation, stores the
 * details and invalidates the cached entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Resources;
using Lanlavik.Windows.Security.Rules;
using Lanlavik.AttendedService;
using System.ServiceModel;
using System.Reflection;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Designer;
using Lanlavik.GC;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Contracts;
using Lanlavik.GC.Cuverie.Messages;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Reporting;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Messages;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.CodifsLocaux;
using Lanlavik.GC.CodifsLocaux.Contracts;
using Lanlavik.GC.CodifsLocaux.Messages;
using Lanlavik.GC.CodifsLocaux.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;
using Tools.IW.Windows.GC.Common;
using Lanlavik.GC.Common.Description;
using Lanlavik.GC.Common.StatistiqueTraitement;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.Client;
using Lanlavik.GC.LocalData;
using Lanlavik.GC.Rules;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common.Lookup;


namespace Lanlavik.GC.ComptaMat.Parametre
{
    using FormImpressionLookupEvents = Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Common.Lookup.FormImpressionLookupModule, Lanlavik.GC.Common.FormImpression, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.Common.FormImpression>, string, Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>;

    /// <summary>
    /// Module du paramétrage des paramètres régionaux.
    /// </summary>
    
    public class SaisieParametresRegionauxModule : UIItemModule<ParamRegion, Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionView>
    {
        /// <summary>
        /// Set once in the constructor from EstAppliFrance and never changed afterwards, so later
        /// changes to the application context are not reflected here or in VisibiliteLiquidation.
        /// </summary>
        private Visibility _visibleSiLogicielFrancais;
        public string idLkParamRegion { get; set; }
        public Visibility VisibleSiLogicielFrancais
        {
            get
            {
                return _visibleSiLogicielFrancais;
            }
        }
        /// <summary>
        /// Fiscal entity id passed with each load in ChargerParamRegionParId and each save in
        /// ModifierParametres; it must be set before either is called.
        /// </summary>
        public Guid EntrFiscId { get; set; }
        /// <summary>
        /// When true, the validation handler no longer requires a declarant or customs form, and
        /// every balance and liquidation visibility getter returns Collapsed; each getter reads it
        /// again on every access.
        /// </summary>
        public bool EstDematDRM { get; set; }
        
        /// <summary>
        /// Starts Collapsed and is changed only by AfficheListeRegions and MasqueListeRegions; the
        /// property below only reports it.
        /// </summary>
        private Visibility _lkParamRegionVisible = Visibility.Collapsed;
        public Visibility LkParamRegionVisible
        {
            get
            {
                return _lkParamRegionVisible;
            }
        }

        /// <summary>
        /// Starts false and is changed only by AccessibiliteRegionsViticoles.
        /// </summary>
        private bool _lkParamRegionAccessible = false;
        public bool LkParamRegionAccessible
        {
            get
            {
                return _lkParamRegionAccessible;
            }
        }

        /// <summary>
        /// Combo item built in ChargerFormesImpression: LibelleFormCombo holds the display text "id
        /// label" and FormImpressionIdCombo holds the form id alone, as the value to store.
        /// </summary>
        public class FormImpressionParamRegion
        {
            public string LibelleFormCombo { get; set; }
            public string FormImpressionIdCombo { get; set; }
        }

        #region Listes pour les combos de forme d'impression
        /// <summary>
        /// Each combo list is filled by appending in ChargerFormesImpression and is never cleared,
        /// so a second call to that method adds the same entries again.
        /// </summary>
        private List<FormImpressionParamRegion> _lstFormRegieBalanCombo = new List<FormImpressionParamRegion>();
        public List<FormImpressionParamRegion> LstFormRegieBalanCombo
        {
            get
            {
                return _lstFormRegieBalanCombo;
            }
        }

        private List<FormImpressionParamRegion> _lstFormLitaxCombo = new List<FormImpressionParamRegion>();
        public List<FormImpressionParamRegion> LstFormLitaxCombo
        {
            get
            {
                return _lstFormLitaxCombo;
            }
        }

        private List<FormImpressionParamRegion> _lstFormNapurCombo = new List<FormImpressionParamRegion>();
        public List<FormImpressionParamRegion> LstFormNapurCombo
        {
            get
            {
                return _lstFormNapurCombo;
            }
        }

        private List<FormImpressionParamRegion> _lstFormLsdaaCombo = new List<FormImpressionParamRegion>();
        public List<FormImpressionParamRegion> LstFormLsdaaCombo
        {
            get
            {
                return _lstFormLsdaaCombo;
            }
        }

        private List<FormImpressionParamRegion> _lstFormRegisCombo = new List<FormImpressionParamRegion>();
        public List<FormImpressionParamRegion> LstFormRegisCombo
        {
            get
            {
                return _lstFormRegisCombo;
            }
        }

        private List<FormImpressionParamRegion> _lstFormStcpgCombo = new List<FormImpressionParamRegion>();
        public List<FormImpressionParamRegion> LstFormStcpgCombo
        {
            get
            {
                return _lstFormStcpgCombo;
            }
        }
        #endregion



        /// <summary>
        /// Raw print forms returned by the proxy, one list per form type; in this class they are
        /// only read to build the matching combo lists.
        /// </summary>
        private List<Lanlavik.GC.Common.FormImpression> _lstFormesRegieBalance;
        private List<Lanlavik.GC.Common.FormImpression> _lstFormesLitax;
        private List<Lanlavik.GC.Common.FormImpression> _lstFormesNapur;
        private List<Lanlavik.GC.Common.FormImpression> _lstFormesLsdaa;
        private List<Lanlavik.GC.Common.FormImpression> _lstFormesRegis;
        private List<Lanlavik.GC.Common.FormImpression> _lstFormesStcpg;

        /// <summary>
        /// Resolved through InstanceFor with the provider's default description on each access;
        /// ModifierParametres uses it to invalidate the cached ParamRegion after a save.
        /// </summary>
        private ParametreComptaMatDataProvider ParamComptaMatDataProvider
        {
            get
            {
                return this.InstanceFor<ParametreComptaMatDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<ParametreComptaMatDataProvider,ParametreComptaMatRequetesCache>.DefaultDescription);
            }
        }    
        #region "Constructeur"
        /// <summary>
        /// The save handler is hooked before the combos are loaded, and the validation and lookup
        /// handlers go onto shared static objects, so each new module instance adds its own
        /// handlers to them. Four balance lookups share FormBalance_Initialize, and the ES and
        /// bottling registers share RegistreEmbou_Initialize.
        /// </summary>
        public SaisieParametresRegionauxModule()
            : base()
            {

                // BoolToVisibility turns the France flag of the shared application context into a
                // Visibility value, which is kept for the life of the module.
                _visibleSiLogicielFrancais = BoolToVisibility(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstAppliFrance);
                // After each save run by the manager, Manager_SaveExecuted may ask the user to
                // store the details as well.
                Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);

                // Makes six proxy calls, one per form type, while the module is being built, so
                // the combo lists are ready before any view binds to them.
                ChargerFormesImpression();

                //Securite : gestion des erreurs métier : 
                Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.ParamRegionDetailsViewInstance.Validating +=
                    new EventHandler<EntityInstancePropertyValidatingEventArgs<ParamRegionDetails, Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView>>(ParamRegionDetailsViewInstance_Validating);

                
                #region lookup forme imp
                // BALANCE INTERPROF 1
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormInterprof1Property].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(FormBalance_Initialize);

                // BALANCE DECLARANT EXEMPTE
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormExempDeclarantProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(FormBalance_Initialize);

                // BALANCE INTERPROF 2
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormInterprof2Property].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(FormBalance_Initialize);

                // BALANCE DOUANES
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormDouaneProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(FormBalance_Initialize);

                // LIQUIDATION DES TAXES
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormLiquiDroitsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(FormLiquidation_Initialize);

                // LISTE DAA / DSA
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormLstdaaProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(FormListeDAADSA_Initialize);

                // NON APURES
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormNonApurProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(FormNonApure_Initialize);

                // ES
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormRegistreESProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(RegistreEmbou_Initialize);

                // Embouteillage
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormRegistreEmbouProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(RegistreEmbou_Initialize);

                // DAI
                FormImpressionLookupEvents.LookupEvents[Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView.FormDAIProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>(FormDAI_Initialize);
                #endregion
            }
        #endregion

        #region Initialiser les actions

        /// <summary>
        /// Adds no error for a single property in isolation: it checks the whole details view, and
        /// the rule holds only when demat DRM is off.
        /// </summary>
        void ParamRegionDetailsViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamRegionDetails, Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionDetailsView> e)
        {
           

            // Example: FormExempDeclarant is "  ", FormDouane is null and EstDematDRM is false, so
            // both errors are added; if either form is filled, or EstDematDRM is true, nothing is
            // added.
            if ((string.IsNullOrWhiteSpace(e.EntityView.FormExempDeclarant)) && (EstDematDRM==false)  && (string.IsNullOrWhiteSpace(e.EntityView.FormDouane)))
            {
                                // The same error kind and message are attached to both fields, so
                                // each field shows why it is required; filling either one clears
                                // the condition.
                                e.BusinessResult.AddError(()=>e.EntityView.FormDouane , Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.ParamRegion.FormDeclOuDouaneObligatoire , Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.ParamRegion.FormDeclOuDouaneObligatoire);
                                e.BusinessResult.AddError(()=>e.EntityView.FormExempDeclarant , Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.ParamRegion.FormDeclOuDouaneObligatoire , Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.ParamRegion.FormDeclOuDouaneObligatoire);
            }

           
        }

        #endregion
        #region Visibilite des formes d'impression

        /// <summary>
        /// Visible only for a French or Spanish application without demat DRM. Example: Spain
        /// without DRM gives Visible, Spain with DRM gives Collapsed, and any other country gives
        /// Collapsed.
        /// </summary>
        public Visibility VisibiliteBalanceInterprof1
        {
            get
            {
                if ((Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstAppliFrance == false &&
                    Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstAppliEspagne == false) || (EstDematDRM == true))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Unlike the first interprofession balance, this one is limited to France: Spain without
        /// DRM gives Collapsed.
        /// </summary>
        public Visibility VisibiliteBalanceInterprof2
        {
            get
            {
                if ((Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstAppliFrance == false) || (EstDematDRM == true))
                {
                    return Visibility.Collapsed;
                }

                else
                {
                    return Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Depends only on EstDematDRM, whatever the country.
        /// </summary>
        public Visibility VisibiliteBalanceDouane
        {
            get
            {
                if (EstDematDRM == true) { return Visibility.Collapsed; }
                else
                        return Visibility.Visible;
            }
        }
        /// <summary>
        /// Same rule as the customs balance: hidden under demat DRM, shown otherwise.
        /// </summary>
        public Visibility VisibiliteBalanceDeclarant
        {
            get
            {
                if (EstDematDRM == true) { return Visibility.Collapsed; }
                else
                        return Visibility.Visible;
            }
        }
        /// <summary>
        /// Uses the France visibility taken in the constructor, so it is Visible only for a French
        /// application with EstDematDRM false.
        /// </summary>
        public Visibility VisibiliteLiquidation
        {
            get
            {
                if ((EstDematDRM == true) || (VisibleSiLogicielFrancais != Visibility.Visible))
                {
                                return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        #endregion
        #region "Méthodes"

        /// <summary>
        /// Shared by the interprofession 1 and 2, exempt declarant and customs lookups, so all four
        /// list only balance-type forms.
        /// </summary>
        private void FormBalance_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_RegieBalance;
        }
        /// <summary>
        /// Limits the tax liquidation lookup to the tax liquidation form type, the same type loaded
        /// into LstFormLitaxCombo.
        /// </summary>
        private void FormLiquidation_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_RegieLiquidTaxe;
        }
        /// <summary>
        /// Limits the DAA/DSA list lookup to the DAA list form type.
        /// </summary>
        private void FormListeDAADSA_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_ListeDAA;
        }
        /// <summary>
        /// Limits the non-cleared documents lookup to its own form type.
        /// </summary>
        private void FormNonApure_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_RegieNonApur;
        }
        /// <summary>
        /// Shared by the ES register and bottling register lookups, so both show the same register
        /// forms.
        /// </summary>
        private void RegistreEmbou_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_Registre;
        }
        /// <summary>
        /// The DAI lookup is filtered to the end-of-campaign stock form type, the same type loaded
        /// into LstFormStcpgCombo.
        /// </summary>
        private void FormDAI_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_StockFinCampagne;
        }
        /// <summary>
        /// Runs after each save run by the manager; CurrentEntity must be set by then.
        /// </summary>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
                // Sets flagged as Lanlavik ones skip the extra detail save; ModifierParametres
                // checks the flag again.
                if (!CurrentEntity.EstParamRegionLanlavik)
                {
                    ModifierParametres();
                }
        }
        
        /// <summary>
        /// Chargement d'un ParamRegion avec son Id.
        /// </summary>
        /// <param name="paramRegionIdACharger"></param>
        /// <returns></returns>
        public ParamRegion ChargerParamRegionParId(string paramRegionIdACharger)
        {
            // The business result from the service is not examined here; the caller gets only the
            // returned ParamRegion.
            BusinessResult br;
            // The id is combined with EntrFiscId, so the same id can give different results for
            // different fiscal entities.
            return ServiceProviderHelper<IParamRegionService>.Instance.ChargerParamRegionParId(paramRegionIdACharger,EntrFiscId, out br);
        }

        /// <summary>
        /// Charge les différentes formes d'impression du type Balance pour les mettre dans la liste associée.
        /// </summary>
        public void ChargerFormesImpression()
        {
            // The one BusinessResult is overwritten by each of the six proxy calls and none of
            // them is examined.
            BusinessResult br;
            _lstFormesRegieBalance = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerListeFormImpression(Lanlavik.GC.Common.CommonCst.TypForm.TypForm_RegieBalance, out br);
            //INIT Combo forme
            foreach (Lanlavik.GC.Common.FormImpression fi in _lstFormesRegieBalance)
            {
                FormImpressionParamRegion uneForme = new FormImpressionParamRegion();
                // Example: id "B01" with label "Balance" is displayed as "B01  Balance", with two
                // spaces between the id and the label.
                uneForme.LibelleFormCombo = fi.FormImpressionId + "  " + fi.Libelle;
                uneForme.FormImpressionIdCombo = fi.FormImpressionId;
                _lstFormRegieBalanCombo.Add(uneForme);
            }

            // Tax liquidation forms, for the same form type the liquidation lookup filters on.
            _lstFormesLitax = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerListeFormImpression(Lanlavik.GC.Common.CommonCst.TypForm.TypForm_RegieLiquidTaxe, out br);
            foreach (Lanlavik.GC.Common.FormImpression fi in _lstFormesLitax)
            {
                FormImpressionParamRegion uneForme = new FormImpressionParamRegion();
                uneForme.LibelleFormCombo = fi.FormImpressionId + "  " + fi.Libelle;
                uneForme.FormImpressionIdCombo = fi.FormImpressionId;
                _lstFormLitaxCombo.Add(uneForme);
            }

            // Non-cleared document forms, for the same form type as the FormNonApur lookup.
            _lstFormesNapur = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerListeFormImpression(Lanlavik.GC.Common.CommonCst.TypForm.TypForm_RegieNonApur, out br);
            foreach (Lanlavik.GC.Common.FormImpression fi in _lstFormesNapur)
            {
                FormImpressionParamRegion uneForme = new FormImpressionParamRegion();
                uneForme.LibelleFormCombo = fi.FormImpressionId + "  " + fi.Libelle;
                uneForme.FormImpressionIdCombo = fi.FormImpressionId;
                _lstFormNapurCombo.Add(uneForme);
            }

             // DAA list forms, for the same form type as the FormLstdaa lookup.
             _lstFormesLsdaa = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerListeFormImpression(Lanlavik.GC.Common.CommonCst.TypForm.TypForm_ListeDAA, out br);
             foreach (Lanlavik.GC.Common.FormImpression fi in _lstFormesLsdaa)
             {
                 FormImpressionParamRegion uneForme = new FormImpressionParamRegion();
                 uneForme.LibelleFormCombo = fi.FormImpressionId + "  " + fi.Libelle;
                 uneForme.FormImpressionIdCombo = fi.FormImpressionId;
                 _lstFormLsdaaCombo.Add(uneForme);
             }

             // Register forms, shared in type by the ES and bottling register lookups.
             _lstFormesRegis = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerListeFormImpression(Lanlavik.GC.Common.CommonCst.TypForm.TypForm_Registre, out br);
             foreach (Lanlavik.GC.Common.FormImpression fi in _lstFormesRegis)
             {
                 FormImpressionParamRegion uneForme = new FormImpressionParamRegion();
                 uneForme.LibelleFormCombo = fi.FormImpressionId + "  " + fi.Libelle;
                 uneForme.FormImpressionIdCombo = fi.FormImpressionId;
                 _lstFormRegisCombo.Add(uneForme);
             }

             // End-of-campaign stock forms, for the same form type as the DAI lookup.
             _lstFormesStcpg = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerListeFormImpression(Lanlavik.GC.Common.CommonCst.TypForm.TypForm_StockFinCampagne, out br);
             foreach (Lanlavik.GC.Common.FormImpression fi in _lstFormesStcpg)
             {
                 FormImpressionParamRegion uneForme = new FormImpressionParamRegion();
                 uneForme.LibelleFormCombo = fi.FormImpressionId + "  " + fi.Libelle;
                 uneForme.FormImpressionIdCombo = fi.FormImpressionId;
                 _lstFormStcpgCombo.Add(uneForme);
             }

        }

        /// <summary>
        /// Reprendre les paramètres de l'autre paramRegionDetails
        /// </summary>
        /// <param name="paramRegionACopier"></param>
        public void ReprendreParametresAutreRegion(ParamRegion paramRegionACopier)        
        {
        
            ParamRegion pc = new ParamRegion();
            pc.Id = CurrentEntity.Id;
            pc.EstParamRegionLanlavik = CurrentEntity.EstParamRegionLanlavik;
            pc.LibelleParamRegion = CurrentEntity.LibelleParamRegion;
            pc.LibelleRegion = CurrentEntity.LibelleRegion;
            pc.ForceParametres = CurrentEntity.ForceParametres;
            pc.InscrPertesComptaMat = CurrentEntity.InscrPertesComptaMat;
            pc.ModePaieCaps = CurrentEntity.ModePaieCaps;
            // Only the details of the current item are overwritten, inside one BeginEdit/EndEdit
            // block, so they are committed together; the header fields stay as they are. A null
            // paramRegionACopier, or one without details, throws on the first read. Nothing is
            // saved here: storage goes through the normal save path and ModifierParametres.
            CurrentItem.ParamRegionDetails.BeginEdit();
            CurrentItem.ParamRegionDetails.ChaptSucrePossible = paramRegionACopier.ParamRegionDetails.ChaptSucrePossible;
            CurrentItem.ParamRegionDetails.CotisationVisible = paramRegionACopier.ParamRegionDetails.CotisationVisible;
            CurrentItem.ParamRegionDetails.CoeffVinifNonChamp = paramRegionACopier.ParamRegionDetails.CoeffVinifNonChamp;
            CurrentItem.ParamRegionDetails.CompteAgeMax = paramRegionACopier.ParamRegionDetails.CompteAgeMax;
            CurrentItem.ParamRegionDetails.FormDAI = paramRegionACopier.ParamRegionDetails.FormDAI;
            CurrentItem.ParamRegionDetails.FormDouane = paramRegionACopier.ParamRegionDetails.FormDouane;
            CurrentItem.ParamRegionDetails.FormExempDeclarant = paramRegionACopier.ParamRegionDetails.FormExempDeclarant;
            CurrentItem.ParamRegionDetails.FormInterprof1 = paramRegionACopier.ParamRegionDetails.FormInterprof1;
            CurrentItem.ParamRegionDetails.FormInterprof2 = paramRegionACopier.ParamRegionDetails.FormInterprof2;
            CurrentItem.ParamRegionDetails.FormLiquiDroits = paramRegionACopier.ParamRegionDetails.FormLiquiDroits;
            CurrentItem.ParamRegionDetails.FormLstdaa = paramRegionACopier.ParamRegionDetails.FormLstdaa;
            CurrentItem.ParamRegionDetails.FormNonApur = paramRegionACopier.ParamRegionDetails.FormNonApur;
            CurrentItem.ParamRegionDetails.FormRegistreEmbou = paramRegionACopier.ParamRegionDetails.FormRegistreEmbou;
            CurrentItem.ParamRegionDetails.FormRegistreES = paramRegionACopier.ParamRegionDetails.FormRegistreES;
            // The demat ES register form is copied as well, although no lookup in this module is
            // bound to it.
            CurrentItem.ParamRegionDetails.FormRegistreESDemat = paramRegionACopier.ParamRegionDetails.FormRegistreESDemat;
            CurrentItem.ParamRegionDetails.PaieTaxeAchVenteVendange = paramRegionACopier.ParamRegionDetails.PaieTaxeAchVenteVendange;
            CurrentItem.ParamRegionDetails.PeriodPaieTaxeSucre = paramRegionACopier.ParamRegionDetails.PeriodPaieTaxeSucre;
            CurrentItem.ParamRegionDetails.Recolte = paramRegionACopier.ParamRegionDetails.Recolte;
            CurrentItem.ParamRegionDetails.TauxCotisationInterprof = paramRegionACopier.ParamRegionDetails.TauxCotisationInterprof;
            CurrentItem.ParamRegionDetails.TauxPerteEmbouteillage = paramRegionACopier.ParamRegionDetails.TauxPerteEmbouteillage;
            CurrentItem.ParamRegionDetails.EndEdit();

        }

        /// <summary>
        /// Afficher la liste regions
        /// </summary>
        public Visibility AfficheListeRegions()
        {
            // Sets the field that LkParamRegionVisible reports and returns the new value to the
            // caller.
            _lkParamRegionVisible = BoolToVisibility(true);
            return _lkParamRegionVisible;
        }

        /// <summary>
        /// Masquer la liste regions
        /// </summary>
        public Visibility MasqueListeRegions()
        {
            // Counterpart of AfficheListeRegions: resets the same field through
            // BoolToVisibility(false) and returns it.
            _lkParamRegionVisible = BoolToVisibility(false);
            return _lkParamRegionVisible;
        }

        /// <summary>
        /// Accessibilite regions viticoles
        /// </summary>
        public bool AccessibiliteRegionsViticoles(bool boolAcces)
        {
            // The result simply mirrors boolAcces, and LkParamRegionAccessible reports it
            // afterwards.
            if (boolAcces)
            {
                _lkParamRegionAccessible = true ;
            }
            else
            {
                _lkParamRegionAccessible = false ;
            }
            
            return (_lkParamRegionAccessible) ;
        }

        /// <summary>
        /// Modifier les paramètres
        /// </summary>
        public  void ModifierParametres()
        {
                // Pending edits are committed first, so the flag test and the save below use the
                // values the user has just entered.
                this.EndEdit();
                // Repeats the Lanlavik test from Manager_SaveExecuted, so callers that reach this
                // method directly are held to the same rule.
                if (!CurrentEntity.EstParamRegionLanlavik)
                {
                    // Only an OK answer leads to the save; any other answer leaves the stored
                    // details and the cache unchanged.
                    if (Lanlavik.Windows.DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.msgEnregDetailParamPerso")) == MessageBoxResult.OK)
                    {
                        BusinessResult br;
                        // When the save reports errors, the user is shown them and the cache
                        // entry is kept as it is.
                        ServiceProviderHelper<IParamRegionService>.Instance.SauverDetailParamRegion(CurrentEntity, EntrFiscId, out br);
                        if (!CheckBusinessResult(br))
                        {
                            return;
                        }
                        // Runs only after a save with no errors, so later reads through the cache
                        // reload the entity that was just stored.
                        ParamComptaMatDataProvider.ParamRegionUIService.InvaliderElement(CurrentEntity);
                    }
                }             
        }

        #endregion
    }
}
