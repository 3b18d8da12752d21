namespace Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik;
    using IPEntities = Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.Windows;

    /// <summary>
    ///   Classe du formulaire SaisieDuplicationCourrierForm
    /// </summary>
    public partial class SaisieDuplicationCourrierForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region Variables privées & publiques

        /// <summary>
        /// module
        /// </summary>
        public SaisieDuplicationCourrierModule Module
        {
            get { return this.InternalModule as SaisieDuplicationCourrierModule; }
            set { this.InternalModule = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// instancie le module
        /// </summary>
        private void IntializeModule()
        {
            Module = UIModuleFactory.CreateModule<SaisieDuplicationCourrierModule>();
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieDuplicationCourrierForm()
        {
            InitializeComponent();
            IntializeModule();
            PrepareParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(SaisieDuplicationCourrierForm_PrepareParamChanged);
        }

        /// <summary>
        /// Only a ParamDuplicationCourrierUI starts the module; any other parameter leaves the
        /// module on the blank item added by its constructor.
        /// </summary>
        void SaisieDuplicationCourrierForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            if(e.Param != null && e.Param is ParamDuplicationCourrierUI)
            {
                Module.Initialiser(e.Param as ParamDuplicationCourrierUI);
            }
        }

        #endregion

        /// <summary>
        /// Fermer la fenêtre modale 
        /// </summary>
        public void FermerFenetre(bool valide)
        {
            // The dialog result is set before the window closes, so closing handlers and the
            // caller read Ok or Cancel depending on valide, not on how the window was closed.
            if (valide)
            {
                this.DialogResult = Lanlavik.Windows.DialogResult.Ok;
            }
            else
            {
                this.DialogResult = Lanlavik.Windows.DialogResult.Cancel;
            }

            this.Close();
        }
    }
}
