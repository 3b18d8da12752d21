/*
 * Drives a three-step wizard for allocating shipping costs: a choice page, an optional
 * optimisation page and a repartition page. The form owns a SaisieOptimisationFraisPortModule as
 * its internal module. It also owns a lazily created WizardManager and answers that manager's Can
 * and Executed events. When a ParamOptimisationFraisPortExpedition arrives, PrepareParamChanged
 * initializes the module and adds an item, then ParamChanged attaches the manager to the XAML
 * wizard control and opens the choice page. Next goes from the choice page either to optimisation
 * or straight to repartition, and Finish assigns the costs through the repartition module. The
 * Finished event then closes the form and sets its dialog result.
 */
using System;
using Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions.SaisieRepartitionFraisPort;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Expeditions
{

    public partial class SaisieAssistantRepartitionFraisPortForm : UIFormGC
    {
        #region Attributs
        /// <summary>
        /// True while the wizard may be cancelled. The finish handler clears it during the cost
        /// assignment and restores it only if that assignment fails, so after a successful finish
        /// Cancel stays disabled.
        /// </summary>
        private bool _estAnnulable;
        /// <summary>
        /// Backing field of MonWizardManager, created on first access.
        /// </summary>
        private WizardManager _wizardManager;
        #endregion
        /// <summary>
        /// Step identifiers compared against CurrentStep.Id to decide which buttons are enabled and
        /// where Next leads.
        /// </summary>
        public static readonly WizardStepId PageChoix = new WizardStepId("PageChoix");
        public static readonly WizardStepId PageOptimisation = new WizardStepId("PageOptimisation");
        public static readonly WizardStepId PageRepartition = new WizardStepId("PageRepartition");

        public override bool DialogHostWithBorder
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Initialise le module
        /// </summary>
        private void InitializeModule()
        {
            // Goes through the property setter, so the optimisation module becomes the form's
            // InternalModule; the constructor relies on this before calling
            // InitializeModuleRepartition.
            ModuleOptimisation = new SaisieOptimisationFraisPortModule();
        }

        /// <summary>
        /// Module de saisie de l'optimisation des frais port
        /// </summary>
        public SaisieOptimisationFraisPortModule ModuleOptimisation
        {
            get
            {
                return (SaisieOptimisationFraisPortModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }
        /// <summary>
        /// Initialisation du gestionnaire du wizard des répartition des frais de port
        /// </summary>
        public WizardManager MonWizardManager
        {
            get
            {
                // Lazy creation means the constructor's first access builds the single instance
                // that every handler below shares.
                if (_wizardManager == null)
                {
                    _wizardManager = new WizardManager();
                }
                return _wizardManager;
            }
        }


        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieAssistantRepartitionFraisPortForm()
        {

            InitializeComponent();
            InitializeModule();
            // Must follow InitializeModule, because ModuleOptimisation reads InternalModule, which
            // is null until then.
            ModuleOptimisation.InitializeModuleRepartition();

            PrepareParamChanged += SaisieAssistantRepartitionFraisPortForm_PrepareParamChanged;
            // xMonWizardManager is the wizard control from the XAML. Its Finished event is handled
            // here, while the other events come from the WizardManager that the control is given
            // in the ParamChanged handler.
            xMonWizardManager.Finished += XMonWizardManager_Finished;
            ParamChanged += SaisieAssistantRepartitionFraisPortForm_ParamChanged;
            // Cancel is allowed from the start; only the finish handler changes this.
            _estAnnulable = true;
            MonWizardManager.NextExecuted += MonWizardManager_NextExecuted;
            MonWizardManager.CanNextExecute += MonWizardManager_CanNextExecute;
            MonWizardManager.CanFinishExecute += MonWizardManager_CanFinishExecute;
            MonWizardManager.CancelExecuted += MonWizardManager_CancelExecuted;
            MonWizardManager.FinishExecuted += MonWizardManager_FinishExecuted;
            MonWizardManager.CanCancelExecute += MonWizardManager_CanCancelExecute;


        }



        /// <summary>
        /// Récupère l'événement du wizard 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void XMonWizardManager_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            // Business results are cleared, edits cancelled and the form closed before the result
            // is set; a cancelled wizard yields Cancel, any other ending OK.
            FermerAssistant();
            DialogResult = e.IsCanceled ? DialogResult.Cancel : DialogResult.OK;
        }

        /// <summary>
        /// Evénement lié à la fin du wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MonWizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            // Cancel is disabled during the assignment. If AffecterFraisPort reports failure,
            // Success stays false so the wizard does not finish, and Cancel is enabled again so
            // the user can leave.
            _estAnnulable = false;
            e.Success = ModuleOptimisation.ModuleRepartition.AffecterFraisPort();
            if (!e.Success)
                _estAnnulable = true;

        }

        /// <summary>
        /// Lancement d'un cancel sur le wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MonWizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
        {
            // Cancel is always accepted here; this handler does no cleanup itself.
            e.Success = true;
        }

        /// <summary>
        /// Préparation du paramètre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieAssistantRepartitionFraisPortForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a ParamOptimisationFraisPortExpedition initializes the module and adds a new
            // item; any other parameter leaves the module untouched.
            if (e.Param is ParamOptimisationFraisPortExpedition)
            {
                ParamOptimisationFraisPortExpedition paramOpti = (ParamOptimisationFraisPortExpedition)e.Param;
                ModuleOptimisation.InitialisationParametreEchangeExpedition(paramOpti);
                ModuleOptimisation.Manager.Add();
            }
        }

        /// <summary>
        /// Evénement ParamChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieAssistantRepartitionFraisPortForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The control receives the manager whose handlers were wired in the constructor, then
            // the wizard opens on the choice page with the optimisation module.
            xMonWizardManager.Manager = MonWizardManager;
            MonWizardManager.GotoStep(PageChoix, ModuleOptimisation);
        }

        /// <summary>
        /// Gestion du bouton Cancel du wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MonWizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = _estAnnulable;

        }


        /// <summary>
        /// Validation du wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MonWizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = CanFinishExecute();

        }
        /// <summary>
        /// Gestion de l'état des boutons de contrôles du wizards
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MonWizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = CanNextExecute();

        }

        /// <summary>
        /// Déclenchement de l'événement next du wizarD
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MonWizardManager_NextExecuted(object sender, EventArgs e)
        {
            GotoNextStep();
        }

        /// <summary>
        /// Etat du next
        /// </summary>
        /// <returns></returns>
        private bool CanNextExecute()
        {
            // Next depends on the current step. On the choice page it is enabled when there is no
            // current item, when the carrier choice is not GammeTransporteur, or when a direct
            // carrier id is set, so choosing GammeTransporteur without a carrier blocks Next. On
            // the optimisation page, a row must be selected in OptimisationFraisPortResultatUI.
            WizardStep currentStep = MonWizardManager.CurrentStep;
            if (currentStep != null)
            {
                // optimisation
                if (currentStep.Id == PageChoix)
                    return
                        ModuleOptimisation.CurrentItem == null ||
                            ModuleOptimisation.CurrentItem.TypeChoixTransporteur != ExpeditionCst.TypeChoixTransporteur.GammeTransporteur ||
                            !GuidHelper.IsNullOrEmpty(ModuleOptimisation.CurrentItem.TransporteurDirectId);
                if (currentStep.Id == PageOptimisation)
                    return ModuleOptimisation != null &&
                        ModuleOptimisation.CurrentItem != null &&
                            ModuleOptimisation.CurrentItem.OptimisationFraisPortResultatUI != null &&
                                ModuleOptimisation.CurrentItem.OptimisationFraisPortResultatUI.CurrentItem != null;
            }
            // With no current step, or on the repartition page, Next is disabled; that page can
            // only finish.
            return false;

        }

        /// <summary>
        /// Etat du next du finish
        /// </summary>
        /// <returns></returns>
        private bool CanFinishExecute()
        {
            WizardStep currentStep = MonWizardManager.CurrentStep;
            // Finish is offered only on the repartition page.
            return currentStep != null && currentStep.Id == PageRepartition;
        }

        /// <summary>
        /// Gestion du goto suivant 
        /// </summary>
        private void GotoNextStep()
        {
            // From the choice page, Next leads to the optimisation page only when the choice is
            // Optimisation; every other case, including leaving the optimisation page, goes to the
            // repartition page.
            WizardStep currentStep = MonWizardManager.CurrentStep;
            if (currentStep == null)
            {
                MonWizardManager.GotoStep(PageChoix);
            }
            if (currentStep.Id == PageChoix && ModuleOptimisation.CurrentItem.TypeChoixTransporteur == ExpeditionCst.TypeChoixTransporteur.Optimisation)
            {
                MonWizardManager.GotoStep(PageOptimisation);
                return;
            }
            else
            {
                // The previous repartition module is dropped and rebuilt with a new
                // ParamRepartitionFraisPort. Each arrival on the repartition page therefore starts
                // from parameters filled from the current choice, not from an earlier pass.
                ModuleOptimisation.ModuleRepartition = null;
                ModuleOptimisation.InitializeModuleRepartition();
                ModuleOptimisation.ModuleRepartition.ParamEchangeRepartition = new ParamRepartitionFraisPort();
                // The flag tells RenseignerParamRepartition whether the choice was Optimisation,
                // which is the case when arriving from the optimisation page.
                ModuleOptimisation.RenseignerParamRepartition(ModuleOptimisation.ModuleRepartition.ParamEchangeRepartition, ModuleOptimisation.CurrentItem.TypeChoixTransporteur == ExpeditionCst.TypeChoixTransporteur.Optimisation);
                // An item is added only if the rebuilt module has none yet, so the repartition
                // page has one to edit.
                if (ModuleOptimisation.ModuleRepartition.CurrentItem == null)
                {
                    ModuleOptimisation.ModuleRepartition.Manager.Add();
                }
                MonWizardManager.GotoStep(PageRepartition, ModuleOptimisation.ModuleRepartition, false);
            }
        }


        /// <summary>
        /// Fermeture de l'assistant et le close du formulaire
        /// </summary>
        private void FermerAssistant()
        {
            // Business results are cleared and pending edits on the optimisation module cancelled
            // before the form closes.
            ModuleOptimisation.ClearBusinessResult();
            ModuleOptimisation.CancelEdit();
            Close();
        }
    }
}
