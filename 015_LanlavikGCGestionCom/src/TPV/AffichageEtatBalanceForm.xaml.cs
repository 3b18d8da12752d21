using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Touch;
using System;
using System.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Logique d'interaction pour AffichageEtatBalanceForm.xaml
    /// </summary>
    public partial class AffichageEtatBalanceForm : Lanlavik.GC.Common.UIFormGC
    {
        #region Constructeur

        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<AffichageEtatBalanceModule>();
        }

        /// <summary>
        /// Module associé à la forme
        /// </summary>
        public new AffichageEtatBalanceModule Module
        {
            get
            {
                return (AffichageEtatBalanceModule)this.InternalModule;
            }
        }

        /// <summary>
        /// Constructeur de la forme
        /// </summary>
        public AffichageEtatBalanceForm()
            : base()
        {
            InitializeComponent();

            InitializeModule();

            // The module must exist before it becomes the DataContext, so InitializeModule has to
            // run first.
            DataContext = this.Module;

            // Modification des données disponibles avant l'ouverture de la form 
            this.PrepareParamChanged += (sender, e) =>
            {
                if (!this.EstTestOuvertureFenetreActif)
                {
                    // Skipped when the window-opening test is running, so the test opens the
                    // window without loading scale parameters. A param that is not an
                    // EtatBalanceParam arrives as null.
                    this.Module.ChargerParametresBalance(e.Param as EtatBalanceParam);
                }
            };

            // Après ouverture
            this.ParamChanged += (sender, e) =>
            {
                // Runs after the window opens, once ChargerParametresBalance has had its chance to
                // load the parameters before opening.
                this.Module.ChargerInfosBalance();
            };

        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Ferme la modale
        /// </summary>
        public void FermerModale()
        {
            this.Close();
        }

        #endregion

        #region Méthodes UIProxy

        /// <summary>
        /// Méthode que la class UIFormProxy doit pouvoir exécuter
        /// Elle permet d'exécuter le code minimum dans la méthode 
        /// d'initialisation de la fenêtre testée.
        /// </summary>
        [UIFormProxyOpenerInitializeMethodAttribute() ]
        public void MethodePourTestOuvertureFenetres()
        {
            // Only sets the flag; the parameter handler reads it to skip loading scale parameters.
            this.EstTestOuvertureFenetreActif = true;
        }

        #endregion

        /// <summary>
        /// Ouvre la form depuis le Touch
        /// </summary>
        /// <returns>Résultat de la form</returns>
        public DialogResult OuvertureDepuisTPV()
        {
            // Ouverture de la form
            UIManager.SetPresenter(this, UITouchPresenter.Instance);

            // Must be set before ShowDialog so the module knows during the dialog that it was
            // opened from the touch checkout; the other opening path never sets it.
            this.Module.EstOuvertureDepuisTPV = true;

            // Blocks until the dialog closes, so the module's choice and cancel flag read below
            // are final.
            UIFormProxy<AffichageEtatBalanceFormProxy>.Instance.ShowDialog();

            // Branchement d'une balance virtuelle en parlant du cas non connecté
            if (this.Module.ModeFonctionnementBalanceChoisi == ModeFonctionnementBalanceEnum.PasDeBalance)
            {
                // A scale mode of PasDeBalance takes precedence over the cancel flag: the caller
                // gets BalanceVirtuelle even if AnnulationBalance is also set.
                return DialogResult.BalanceVirtuelle;
            }

            // Si l'utilisateur a cliqué sur Ok, retourne la valeur AfficheurBalanceOk
            // Sinon, on retourne AfficheurBalancePasOk
            if (!this.Module.AnnulationBalance)
            {
                return DialogResult.AfficheurBalanceOk;
            }
            else
            {
                return DialogResult.AfficheurBalancePasOk;
            }
        }

        /// <summary>
        /// Ouvre la form depuis l'écran d'initialisation du TPV
        /// </summary>
        /// <returns>Mode de balance choisi</returns>
        public ModeFonctionnementBalanceEnum OuvertureDepuisInitialisationTPV()
        {
            // Ouverture de la form
            UIManager.SetPresenter(this, UITouchPresenter.Instance);

            // Returns whatever mode the module holds after closing, with no check for
            // cancellation.
            UIFormProxy<AffichageEtatBalanceFormProxy>.Instance.ShowDialog();

            // Retourne le mode de balance choisi
            return this.Module.ModeFonctionnementBalanceChoisi;
        }
    }
}
