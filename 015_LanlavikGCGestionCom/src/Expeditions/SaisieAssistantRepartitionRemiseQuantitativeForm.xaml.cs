using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieAssistantRepartitionRemiseQuantitativeForm : UIFormGC
    {
        private WizardManager _wizardManager;


        /// <summary>
        /// Permet de savoir s'il doit y avoir la bordure autour du formulaire
        /// </summary>
        /// <returns>True si oui, false si non</returns>
        public override bool DialogHostWithBorder
        {
            // The dialog is shown without a border around the form.
            get { return false; }
        }

        /// <summary>
        /// Initialisation du module de l'écran
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieAssistantRepartitionRemiseQuantitativeModule();
        }

        public SaisieAssistantRepartitionRemiseQuantitativeModule Module
        {
            get
            {
                return (SaisieAssistantRepartitionRemiseQuantitativeModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }
        /// <summary>
        /// Gestionnaire d'assistant
        /// </summary>
        public WizardManager MonWizardManager
        {
            get
            {
                // The manager is created on first access, so the constructor and the parameter
                // handler share the same instance.
                if (this._wizardManager == null)
                {
                    this._wizardManager = new WizardManager();
                }
                return this._wizardManager;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieAssistantRepartitionRemiseQuantitativeForm()
        {
            InitializeComponent();
            // initialisation du module d'écran
            this.InitializeModule();
            // Prepare du formulaire
            this.PrepareParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(SaisieAssistantRepartitionRemiseQuantitativeForm_PrepareParamChanged);
            // Initialisation du formulaire
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieAssistantRepartitionRemiseQuantitativeForm_ParamChanged);
            // NextExecuted
            this.MonWizardManager.NextExecuted += new EventHandler(MonWizardManager_NextExecuted);
            // CanNextExecuted
            this.MonWizardManager.CanNextExecute += new EventHandler<WizardCanExecuteEventArgs>(MonWizardManager_CanNextExecute);
            // CanFinishExecuted
            this.MonWizardManager.CanFinishExecute += new EventHandler<WizardCanExecuteEventArgs>(MonWizardManager_CanFinishExecute);
            // CancelExecuted
            this.MonWizardManager.CancelExecuted += new EventHandler<WizardFinishEventArgs>(MonWizardManager_CancelExecuted);
            // FinishExecuted
            this.MonWizardManager.FinishExecuted += new EventHandler<WizardFinishEventArgs>(MonWizardManager_FinishExecuted);
            // CanCancelExecute
            this.MonWizardManager.CanCancelExecute += new EventHandler<WizardCanExecuteEventArgs>(MonWizardManager_CanCancelExecute);
            // finished
            xMonWizardManager.Finished += new EventHandler<Lanlavik.Windows.Controls.WizardFinishedRoutedEventArgs>(XMonWizardManager_Finished);
        }

        /// <summary>
        /// Etape page d'accueil
        /// </summary>
        public static readonly WizardStepId PageChoix = new WizardStepId("PageChoix");

        /// <summary>
        /// Etape page de Saisie 
        /// </summary>
        public static readonly WizardStepId PageRepartition = new WizardStepId("PageRepartition");

        #region initialisation
        /// <summary>
        /// Evenement pour la préparation de la modal
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">evenement</param>
        private void SaisieAssistantRepartitionRemiseQuantitativeForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            if (e.Param is ParamRepartitionRemiseQuantitative)
            {
                ParamRepartitionRemiseQuantitative vInfos = (ParamRepartitionRemiseQuantitative)e.Param;
                // The exchange parameters must be loaded before Add, so the new entry is created
                // with the shipping context it receives. Any other parameter type leaves the
                // module without an entry.
                this.Module.InitialiserParametreEchangeExpedition(vInfos);
                this.Module.Manager.Add();
            }
        }

        /// <summary>
        /// Evenement pour l'initialisation de l'écran
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">evenement</param>
        private void SaisieAssistantRepartitionRemiseQuantitativeForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The control is bound to the manager before the first step is shown, so the choice
            // page is displayed through the command handlers attached in the constructor.
            this.xMonWizardManager.Manager = MonWizardManager;
            // Only the first step receives the module as its context; later steps are shown
            // without one.
            MonWizardManager.GotoStep(PageChoix, this.Module);
        }
        #endregion initialisation

        #region Commandes

        #region CanCancelExecute

        /// <summary>
        /// Commande CanCancelExecuted
        /// </summary>
        /// <param name="e">Event Args de validation de l'execution d'une commande</param>
        private void MonWizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Cancel is allowed on every step, including before the first step is shown.
            e.CanExecute = true;
        }

        #endregion

        #region CancelExecuted

        /// <summary>
        /// Commande CancelExecuted
        /// </summary>
        /// <param name="e">Event Args de resultat de l'execution d'une commande</param>
        private void MonWizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
        {
            // Cancel always succeeds, because nothing is committed before finish.
            e.Success = true;
        }

        #endregion

        #region CanNextExecute

        /// <summary>
        /// Commande CanNextExecuted
        /// </summary>
        /// <param name="e">Event Args de validation de l'execution d'une commande</param>
        private void MonWizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {

            e.CanExecute = SuivantCanExecute();
        }

        #endregion

        #region NextExecuted

        /// <summary>
        /// Commande NextExecuted
        /// </summary>
        /// <param name="e">Event Args de resultat de l'execution d'une commande</param>
        private void MonWizardManager_NextExecuted(object sender, EventArgs e)
        {

            AllerEtapeSuivante();

        }

        /// <summary>
        ///Gestion de la transition vers l'étape choisie
        /// </summary>
        private void AllerEtapeSuivante()
        {
            WizardStep currentStep = MonWizardManager.CurrentStep;

            // A null current step sends the wizard to the choice page, but execution still
            // continues to the test below, which reads the Id of this same null value.
            if (currentStep == null)
            {
                MonWizardManager.GotoStep(PageChoix);
            }
            // Next is enabled only on the choice page, so the repartition step is reached only
            // when the module validates the choice; otherwise the wizard stays on the choice page.
            if (currentStep.Id == PageChoix && this.Module.ValiderPassageEtapeRepartition() == true)
            {
                // The module is moved to the repartition state before the page changes, so the
                // repartition page shows data already prepared for the chosen allocation.
                this.Module.PasserEtapeRepartion();
                MonWizardManager.GotoStep(PageRepartition);
            }
        }
        #endregion

        #region CanFinishExecute

        /// <summary>
        /// Commande CanFinishExecute
        /// </summary>
        /// <param name="e">Event Args de validation de l'execution d'une commande</param>
        private void MonWizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = TermineCanExecute();
        }

        #endregion

        #region FinishExecuted

        /// <summary>
        /// Commande FinishExecuted
        /// </summary>
        /// <param name="e">Event Args de resultat de l'execution d'une commande</param>
        private void MonWizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {       
            // The wizard only ends as a success when the module reports that the discount was
            // assigned; a false result keeps the dialog open on the repartition page.
            e.Success = this.Module.AffecterRemise();
        }

        /// <summary>
        /// Évènement de fin d'assistant.
        /// </summary>
        void XMonWizardManager_Finished(object sender, Lanlavik.Windows.Controls.WizardFinishedRoutedEventArgs e)
        {
            FermerAssistant();

            // A cancelled wizard still closes with a result of the OK family, so the caller tells
            // finish from cancel only by OK_CANCEL versus OK.
            this.DialogResult = e.IsCanceled ?
                DialogResult.OK_CANCEL :
                DialogResult.OK;
        }

        #endregion

        #endregion

        #region méthodes priavtes
        /// <summary>
        /// Méthode permettant de verifier si l'action lié à la modification peux etre validée
        /// </summary>
        /// <returns>vrai si action suivant peut être activé</returns>
        private bool SuivantCanExecute()
        {
            WizardStep currentStep = MonWizardManager.CurrentStep;
            
            bool ret = false;

            if (currentStep != null)
            {
                if (currentStep.Id == PageChoix) //choix affectation 
                {
                    // Next is offered only from the choice page; on the repartition page, or
                    // before any step is shown, it stays disabled.
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Méthode permettant de verifier si l'action lié à la votedn peux etre validée
        /// </summary>
        /// <returns>vrai</returns>
        private bool TermineCanExecute()
        {
            WizardStep currentStep = MonWizardManager.CurrentStep;

            // Finish is only possible on the repartition page, which is the last step.
            return currentStep != null && currentStep.Id == PageRepartition;
        }
        #endregion
             



        /// <summary>
        /// Méthode permettant de fermé la fenetre
        /// </summary>
        private void FermerAssistant()
        {
            // Business results are cleared and pending edits cancelled before closing, on both the
            // finish path and the cancel path. After a successful finish the discount is already
            // applied, so only unsaved changes are discarded here.
            this.Module.ClearBusinessResult();
            this.Module.CancelEdit();
            this.Close();
        }
    }
}
